/*
 * Exercises the spreadsheet wrapper's layout features: column widths, row heights, row deletion,
 * conditional formats, frozen panes and pictures. Most tests build a workbook with the
 * Spreadsheets helpers, change it through the wrapper and save it to a temporary .xlsx file. They
 * then reopen that file with ClosedXML to check what was actually written, as well as what the
 * wrapper itself reports.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;

namespace CalneLix.Tests
{
    public class LayoutTests
    {
        [Fact]
        public void SizesColumnsAndRowsAndDeletesRows()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            spreadsheet.GetColumn(1).ColumnWidth = 10;
            // RangeColumns(5, 3) is a range of three columns, and the saved file shows the width
            // on columns 3 and 5, its two ends.
            var columns = spreadsheet.RangeColumns(5, 3);
            columns.ColumnWidth = 20;
            var rows = spreadsheet.RangeRows(3, 2);
            rows.RowHeight = 40;
            for (var row = 1; row <= 7; row++)
            {
                spreadsheet.SetCellValue(row, 1, row);
            }
            // Rows 1 to 7 hold 1 to 7. This call removes the rows holding 3, 4 and 5, so 6 and 7
            // move up to rows 3 and 4, and row 5 reads null.
            spreadsheet.DeleteRows(5, 3);
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            Assert.Equal(10, spreadsheet.GetColumn(1).ColumnWidth);
            Assert.Equal(3, columns.ColumnsCount());
            Assert.Equal(2, rows.RowsCount());
            Assert.Equal(40, rows.Rows(2).RowHeight);
            // GetRow(2) reports Index 1, so the index it exposes is one below the row number
            // passed.
            Assert.Equal(1, spreadsheet.GetRow(2).Index);
            Assert.Equal(new object[] { 1.0, 2.0, 6.0, 7.0, null }, Enumerable.Range(1, 5).Select(row => spreadsheet.GetCellValue(row, 1)));

            var sheet = new XLWorkbook(fileName).Worksheet(1);
            // The expected width is the set width plus 182/256 of a character: 10 gives (2560 +
            // 182) / 256 ≈ 10.711, compared to three decimal places.
            Assert.Equal((10 * 256 + 182) / 256.0, sheet.Column(1).Width, 3);
            Assert.Equal((20 * 256 + 182) / 256.0, sheet.Column(3).Width, 3);
            Assert.Equal((20 * 256 + 182) / 256.0, sheet.Column(5).Width, 3);
            // The 40 set on the row range reads back from the saved file as 30, three quarters of
            // it.
            Assert.Equal(30, sheet.Row(2).Height);
        }

        [Fact]
        public void ConditionalFormatsAreSavedWithTheirStyle()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            // Operator 5 with value 10 is saved as a GreaterThan rule on 10, as the checks below
            // show.
            var byValue = spreadsheet.AddConditionalFormattingByContainValue(spreadsheet.RangeStringArea("A1", "A5"), 5, 10);
            byValue.Font.Bold = true;
            byValue.Interior.ColorIndex = 3;
            byValue.StopIfTrue = true;
            var byExpression = spreadsheet.AddConditionalFormattingByExpression(spreadsheet.RangeStringArea("B1", "B5"), "=B1<A1");
            // 0xFF0000FF comes back from the saved file as font colour (0, 0, 255).
            byExpression.Font.Color = unchecked((int)0xFF0000FF);
            byExpression.Interior.Color = unchecked((int)0xFF00FF00);
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            Assert.Equal(3, byValue.Interior.ColorIndex);
            // A colour set through Interior.Color reads back through PatternColor.
            Assert.Equal(unchecked((int)0xFF00FF00), byExpression.Interior.PatternColor);
            var formats = new XLWorkbook(fileName).Worksheet(1).ConditionalFormats.ToList();
            var greater = formats.Single(format => format.ConditionalFormatType == XLConditionalFormatType.CellIs);
            Assert.Equal(XLCFOperator.GreaterThan, greater.Operator);
            Assert.Equal("10", greater.Values[1].Value);
            Assert.True(greater.StopIfTrue);
            Assert.True(greater.Style.Font.Bold);
            // ColorIndex 3 is saved as the red fill (255, 0, 0).
            Assert.Equal(XLColor.FromArgb(255, 0, 0), greater.Style.Fill.BackgroundColor);
            var expression = formats.Single(format => format.ConditionalFormatType == XLConditionalFormatType.Expression);
            // The expression was passed as "=B1<A1" and is saved without its leading "=".
            Assert.Equal("B1<A1", expression.Values[1].Value);
            Assert.Equal(XLColor.FromArgb(0, 0, 255), expression.Style.Font.FontColor);
            Assert.False(expression.StopIfTrue);
        }

        [Fact]
        public void ContainValueTakesExcelsOperatorNumbers()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            var range = spreadsheet.RangeStringArea("A1", "A5");

            // Operator 1 is saved as Between and 8 as EqualOrLessThan. Operator 9 is refused, and
            // only the two accepted rules reach the file, in the order they were added.
            spreadsheet.AddConditionalFormattingByContainValue(range, 1, 3);
            spreadsheet.AddConditionalFormattingByContainValue(range, 8, "texto");
            Assert.Throws<ArgumentOutOfRangeException>(() => spreadsheet.AddConditionalFormattingByContainValue(range, 9, 3));

            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);
            var saved = new XLWorkbook(fileName).Worksheet(1).ConditionalFormats.Select(format => format.Operator).ToList();
            Assert.Equal(new[] { XLCFOperator.Between, XLCFOperator.EqualOrLessThan }, saved);
        }

        [Fact]
        public void FreezesRowsAndColumns()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            // Each saved split is one less than the count passed: FreezePane(3, 2) gives split row
            // 2 and column 1, and the single-axis calls leave the other axis at 0.
            spreadsheet.FreezePane(3, 2);
            // AddSheet makes the new sheet active, so each freeze call lands on its own sheet, in
            // workbook order.
            spreadsheet.AddSheet();
            spreadsheet.FreezePaneTopRows(2);
            spreadsheet.AddSheet();
            spreadsheet.FreezePaneLeftColumns(4);
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            var views = new XLWorkbook(fileName).Worksheets.Select(sheet => (sheet.SheetView.SplitRow, sheet.SheetView.SplitColumn));
            Assert.Equal(new[] { (2, 1), (1, 0), (0, 3) }, views);
        }

        [Fact]
        public void AddsAPictureOverARange()
        {
            var picture = Spreadsheets.TempFile(".png");
            // AddPicture takes a file path, so a small PNG is written to disk first.
            File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="));
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            // The picture is anchored at the range corners: B2 top left and D4 bottom right.
            spreadsheet.AddPicture(spreadsheet.RangeStringArea("B2", "D4"), picture);
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            var saved = new XLWorkbook(fileName).Worksheet(1).Pictures.Single();
            Assert.Equal("B2", saved.TopLeftCell.Address.ToString());
            Assert.Equal("D4", saved.BottomRightCell.Address.ToString());
        }

        [Fact]
        public void ConvertsCentimetresToInches()
        {
            // Create alone is enough here because the conversion needs no open workbook. 2.54 cm
            // gives 1 inch to nine decimal places.
            Assert.Equal(1.0, Spreadsheets.Create().CentimetersToInches(2.54), 9);
        }
    }
}
