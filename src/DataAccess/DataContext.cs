namespace DataAccess
{
    public static class DataContext
    {
        /// <summary>
        /// The table that SpreadsheetExporter writes. Null until the main window loads a table.
        /// </summary>
        public static System.Data.DataTable ExportTable { get; set; }
    }
}
