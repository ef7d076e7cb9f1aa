using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// The program's main form, with one default instance.
/// </summary>
public partial class CellFormatter : Form
{
    private static CellFormatter defaultInstance;

    public CellFormatter()
    {
        InitializeComponent();
    }

    public static CellFormatter CreateMainForm()
    {
        return GetInstance();
    }

    public static CellFormatter GetInstance()
    {
        if (defaultInstance == null)
            defaultInstance = new CellFormatter();
        return defaultInstance;
    }

    /// <summary>
    /// Gives the cell text of field index of the export table: a DateTime field keeps its date
    /// alone, in the short date pattern; any other field keeps its text.
    /// </summary>
    public string FormatValue(string text, int index)
    {
        if (DataAccess.DataContext.ExportTable.Columns[index].DataType == typeof(DateTime) && text.Length > 0)
            return DateTime.Parse(text).ToShortDateString();
        return text;
    }

    private void OpenButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new OpenFileDialog { Filter = "DataTable files (*.xml)|*.xml" })
        {
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            var table = new DataTable();
            table.ReadXml(dialog.FileName);
            DataAccess.DataContext.ExportTable = table;
            dataGridView.DataSource = table;
        }
    }

    private void ExportButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new SaveFileDialog { Filter = "Excel workbooks (*.xlsx)|*.xlsx" })
        {
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            if (ExcelExport.SpreadsheetExporter.CreateWorkbook(dialog.FileName))
                MessageBox.Show(this, "The workbook was written to " + dialog.FileName + ".", Text);
            else
                MessageBox.Show(this, "The workbook could not be written to " + dialog.FileName + ".", Text);
        }
    }
}
