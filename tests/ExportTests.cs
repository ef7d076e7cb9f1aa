/*
 * Exercises cell formatting and workbook export through the shared static DataContext.ExportTable,
 * which each test sets before calling FormatValue or CreateWorkbook. The written workbook is
 * reopened with the Open XML SDK and its cells are keyed by reference, so the tests fix which
 * fields appear, in which column, and with what text.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ExcelExport;
using Xunit;

public class ExportTests
{
    private static readonly DateTime Day = new DateTime(2026, 3, 9, 14, 30, 0);

    private static DataTable MakeTable()
    {
        // Columns 0 to 4 are untyped filler, so Name, Count and Day sit at field indexes 5, 6 and
        // 7; the export test expects only those three in the sheet, starting at column A.
        var table = new DataTable("Orders");
        for (int i = 0; i < 5; i++)
            table.Columns.Add("Hidden" + i);
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Count", typeof(int));
        table.Columns.Add("Day", typeof(DateTime));
        table.Rows.Add("a", "b", "c", "d", "e", "Anna", 7, Day);
        // A DBNull Count in the second row lets the export test expect no B3 cell at all.
        table.Rows.Add("a", "b", "c", "d", "e", "Bert", DBNull.Value, Day);
        return table;
    }

    [Fact]
    public void FormatsDateFieldsAsDatesAlone()
    {
        DataAccess.DataContext.ExportTable = MakeTable();
        var formatter = CellFormatter.GetInstance();
        // Field 7 is the DateTime column, so the time of day is dropped; field 5 is a string
        // column, so its text comes back unchanged.
        Assert.Equal(Day.ToShortDateString(), formatter.FormatValue(Day.ToString(), 7));
        Assert.Equal("", formatter.FormatValue("", 7));
        Assert.Equal(Day.ToString(), formatter.FormatValue(Day.ToString(), 5));
    }

    [Fact]
    public void WritesTheTableToAWorkbook()
    {
        DataAccess.DataContext.ExportTable = MakeTable();
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        try
        {
            Assert.True(SpreadsheetExporter.CreateWorkbook(path));
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                var workbookPart = document.WorkbookPart;
                Assert.Equal("Orders", workbookPart.Workbook.Descendants<Sheet>().Single().Name.Value);
                var cells = workbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>()
                    .ToDictionary(c => c.CellReference.Value);
                Assert.Equal("Name", cells["A1"].CellValue.Text);
                Assert.Equal("Count", cells["B1"].CellValue.Text);
                Assert.Equal("Day", cells["C1"].CellValue.Text);
                Assert.Equal("Anna", cells["A2"].CellValue.Text);
                Assert.Equal(CellValues.Number, cells["B2"].DataType.Value);
                Assert.Equal("7", cells["B2"].CellValue.Text);
                Assert.Equal(Day.ToShortDateString(), cells["C2"].CellValue.Text);
                Assert.Equal("Bert", cells["A3"].CellValue.Text);
                Assert.False(cells.ContainsKey("B3"));
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void ReportsAWorkbookThatCannotBeWritten()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        DataAccess.DataContext.ExportTable = null;
        Assert.False(SpreadsheetExporter.CreateWorkbook(path));
        File.Delete(path);

        DataAccess.DataContext.ExportTable = MakeTable();
        // The directory named by a new Guid does not exist, so writing fails and false is
        // expected.
        Assert.False(SpreadsheetExporter.CreateWorkbook(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "out.xlsx")));
    }

    [Theory]
    [InlineData(5, "A")]
    [InlineData(30, "Z")]
    [InlineData(31, "AA")]
    [InlineData(57, "BA")]
    public void NamesColumnsFromFieldFive(int field, string expected)
    {
        // Field 5 maps to A, so 30 is 25 letters later at Z; 57 is 52 past field 5, two full
        // alphabets, giving BA.
        Assert.Equal(expected, SpreadsheetExporter.GetColumnName(field));
    }
}
