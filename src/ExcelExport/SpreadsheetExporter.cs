/*
 * Writes the shared table DataAccess.DataContext.ExportTable into a new single-sheet spreadsheet
 * file at a given path, using the Open XML SDK. CreateWorkbook builds the workbook, a view and an
 * empty stylesheet. AddWorksheet then sets column widths, adds empty sheet data and links the
 * sheet. FillSheetData writes a header row of column names, then one row per table row. Only table
 * columns from index 5 onward are exported, placed from sheet column A by GetColumnName. Any
 * exception is caught and reported as a false return.
 */
#pragma warning disable 1591

using System;
using System.Data;

namespace ExcelExport
{
    public class SpreadsheetExporter
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SpreadsheetExporter()  {
        }

        /// <summary>
        /// Returns true only after the using block has disposed the package, which writes it to
        /// excelName. An exception from any step, including the shared table or CellFormatter,
        /// becomes false.
        /// </summary>
        public static bool CreateWorkbook(string excelName){
            try {
                using (var document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(excelName, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook)) {
                    document.AddWorkbookPart();
                    document.WorkbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                    document.WorkbookPart.Workbook.Append(new DocumentFormat.OpenXml.Spreadsheet.BookViews(new DocumentFormat.OpenXml.Spreadsheet.WorkbookView()));
                    // Add a WorkbookStylesPart.
                    var stylesPart = document.WorkbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.WorkbookStylesPart>("rIdStyles");
                    // The stylesheet stays empty, and no cell written here sets a style index.
                    var stylesheet = new DocumentFormat.OpenXml.Spreadsheet.Stylesheet();

                    stylesPart.Stylesheet = stylesheet;
                    stylesPart.Stylesheet.Save();

                    // Must follow the creation of the Workbook element, because AddWorksheet
                    // appends the Sheets collection to it.
                    AddWorksheet(document);
                }

            return true;
            }
            catch (Exception _ProjectError) {
                // The exception is recorded in the Visual Basic runtime error state and cleared at
                // once, so nothing of it survives the false return.
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(_ProjectError);
                
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            return false;
            }
        }

        private static void AddWorksheet(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument document) {
            // Fixed at 1, so the Sheets branch below always runs and the single sheet gets id 1.
            ulong sheetId = 1;

            // Add a blank WorksheetPart.
            DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart = document.WorkbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
            worksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();

            var largura = 20;
            DocumentFormat.OpenXml.Spreadsheet.Columns columns = new DocumentFormat.OpenXml.Spreadsheet.Columns();
            // Adds one width entry per index from 0 to Count-5. For a table of 8 columns this
            // gives sheet columns 1 to 4 (A to D), each 20 wide. A table with fewer than 5 columns
            // gets none.
            for (int index = 0; index <= DataAccess.DataContext.ExportTable.Columns.Count - 5; index++){
                DocumentFormat.OpenXml.Spreadsheet.Column column = CreateColumnData(index, largura);
                columns.Append(column);
            }
            // The schema requires the column definitions to come before SheetData, so they are
            // appended first.
            worksheetPart.Worksheet.Append(columns);

            worksheetPart.Worksheet.AppendChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>(new DocumentFormat.OpenXml.Spreadsheet.SheetData());

            // FillSheetData finds the SheetData with GetFirstChild, so SheetData must be appended
            // before this call.
            FillSheetData(worksheetPart);
            worksheetPart.Worksheet.Save();

            if(sheetId == 1)
                // Create the Sheets class.
                document.WorkbookPart.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>(new DocumentFormat.OpenXml.Spreadsheet.Sheets());

            // Create the Sheet class.
            DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = new DocumentFormat.OpenXml.Spreadsheet.Sheet();

            // This relationship id ties the sheet entry to the worksheet part added above.
            sheet.Id = document.WorkbookPart.GetIdOfPart(worksheetPart);
            sheet.SheetId = checked((uint)sheetId);

            sheet.Name = DataAccess.DataContext.ExportTable.TableName;

            // Append the new worksheet and associate it with the workbook.
            document.WorkbookPart.Workbook.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>().Append(sheet);
        }

        /// <summary>
        /// Row 1 holds the column names. Each table row then becomes sheet row 2, 3 and so on, in
        /// table order.
        /// </summary>
        private static void FillSheetData(DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart) {
            double number = 0;

            // Load Cell
            DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet = worksheetPart.Worksheet;
            DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData = worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>();
            
            DocumentFormat.OpenXml.Spreadsheet.Row _Row;
            string stringData = "";
            int colunas = DataAccess.DataContext.ExportTable.Columns.Count;
            // Both arrays are indexed directly by table column index, so slots 0 to 4 stay unused.
            bool[] isNumber = new bool[colunas + 1];
            string[] colsName = new string[colunas + 1];

            for (int cons = 5; cons <= colunas; cons++)
                colsName[cons] = GetColumnName(cons);
                                
            uint rowIndex = 1;
            _Row = new DocumentFormat.OpenXml.Spreadsheet.Row();
            _Row.RowIndex = rowIndex;

            sheetData.Append(_Row);

            for (int index = 5; index <= colunas - 1; index++) {
                DataColumn currentCol = DataAccess.DataContext.ExportTable.Columns[index];

                AppendTextCell(colsName[index] + "1", currentCol.ColumnName, _Row);
                // Only Int32 and Int16 columns are treated as numeric. Every other type, such as
                // Int64 or Decimal, is written as text.
                isNumber[index] = currentCol.DataType.FullName == "System.Int32" || currentCol.DataType.FullName == "System.Int16";
            }

            foreach (DataRow content in DataAccess.DataContext.ExportTable.Rows) {
                rowIndex++;

                _Row = new DocumentFormat.OpenXml.Spreadsheet.Row();
                _Row.RowIndex = rowIndex;

                sheetData.Append(_Row);

                for (int index = 5; index <= colunas-1; index++) {
                    // The raw value is turned into a string and passed with its column index to
                    // CellFormatter. The formatted string is what gets written.
                    stringData = CellFormatter.GetInstance().FormatValue(content.ItemArray[index].ToString(), index);

                    if (isNumber[index]) {
                        // Cell is a number.
                        number = 0;
                        // When the formatted value of a numeric column does not parse as a double,
                        // no cell is written, so that row has no cell at this reference.
                        if(double.TryParse(stringData, out number)){
                            stringData = number.ToString();
                            AppendNumberCell(colsName[index] + rowIndex, stringData, _Row);
                        }
                    } else {
                        // Cell is a text
                        AppendTextCell(colsName[index] + rowIndex, stringData, _Row);
                    }
                }
            }
        }

        private static DocumentFormat.OpenXml.Spreadsheet.Column CreateColumnData(int StartColumnIndex, double columnLength){
            DocumentFormat.OpenXml.Spreadsheet.Column column = new DocumentFormat.OpenXml.Spreadsheet.Column();

            // Min and Max are equal, so each entry covers exactly one 1-based sheet column. Index
            // 0 becomes column 1.
            column.Min = checked((uint)(StartColumnIndex + 1));
            column.Max = checked((uint)(StartColumnIndex + 1));

            column.Width = columnLength;
            column.CustomWidth = true;

            return column;
        }

        public static void AppendTextCell(string cellReference, string text, DocumentFormat.OpenXml.Spreadsheet.Row r){
            DocumentFormat.OpenXml.Spreadsheet.Cell cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
            cell.CellReference = cellReference;
            
            // The text goes directly into the cell's value element, and no shared string table is
            // used.
            cell.DataType= DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
            DocumentFormat.OpenXml.Spreadsheet.CellValue cellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue();
            cellValue.Text= text;

            cell.Append(cellValue);
            r.Append(cell);
        }

        public static void AppendNumberCell(string cellReference, string text, DocumentFormat.OpenXml.Spreadsheet.Row r){
            DocumentFormat.OpenXml.Spreadsheet.Cell cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
            cell.CellReference = cellReference;

            // The value text must be a numeric literal. FillSheetData only passes strings that
            // parsed as a double.
            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
            DocumentFormat.OpenXml.Spreadsheet.CellValue cellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue();
            cellValue.Text = text;

            cell.Append(cellValue);
            r.Append(cell);

        }

        /// <summary>
        /// Maps a table column index to sheet letters after subtracting 5. For example, 5 gives "A"
        /// and 30 gives "Z". For 31, the offset is 26, 26/26-1 is 0 and 26%26 is 0, which gives
        /// "AA". For 60, the offset is 55, which gives "BD". Only one or two letters are produced,
        /// up to "ZZ" at index 706.
        /// </summary>
        public static string GetColumnName(int columnIndex)
	    {
		    columnIndex = checked(columnIndex - 5);

		    if ((columnIndex < 26)){
			    return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(global::Microsoft.VisualBasic.Strings.Chr(checked(65 + columnIndex)));
		    }else{
			    char first = global::Microsoft.VisualBasic.Strings.Chr(checked(65 + columnIndex / 26 - 1));
			    char second = global::Microsoft.VisualBasic.Strings.Chr(checked(65 + columnIndex % 26));

			    return (global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(first) + global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(second));
		    }
	    }
    }
}
#pragma warning restore 1591
