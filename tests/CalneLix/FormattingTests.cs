/*
 * Checks that styles set through the spreadsheet wrapper survive saving and land in the .xlsx file
 * as expected. Each test builds a new workbook, sets fonts, fills or borders, then reads them back
 * through the wrapper or opens the saved file with ClosedXML to see the stored values. The last
 * two tests cover the colour palette and the values it refuses.
 */
using System;
using ClosedXML.Excel;
using Xunit;

namespace CalneLix.Tests
{
    public class FormattingTests
    {
        /// <summary>
        /// Excel's numbers for a thin and a thick border line and the palette index of red; they
        /// are saved as ClosedXML Thin, Thick and the colour 255, 0, 0.
        /// </summary>
        private const int Thin = 2;
        private const int Thick = 4;
        private const int Red = 3;

        [Fact]
        public void FontIsKeptInTheSavedFile()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            var font = spreadsheet.RangeAbsoluteArea(1, 1, 2, 2).Font;
            font.Name = "Arial";
            // Size goes in and comes back in points: 14 is read as 14.
            font.Size = 14;
            font.Bold = true;
            font.Italic = true;
            font.Strikeout = true;
            font.ColorIndex = Red;
            spreadsheet.RangeAbsolute(3, 1).Font.Color = unchecked((int)0xFF123456);

            var loaded = Spreadsheets.SaveAndLoad(spreadsheet, Spreadsheets.TempFile(".xlsx"));
            var loadedFont = loaded.RangeAbsolute(2, 2).Font;

            Assert.Equal("Arial", loadedFont.Name);
            Assert.Equal(14, loadedFont.Size);
            Assert.True(loadedFont.Bold);
            Assert.True(loadedFont.Italic);
            Assert.True(loadedFont.Strikeout);
            Assert.Equal(Red, loadedFont.ColorIndex);
            // Colours are ARGB ints: index 3 reads back as 0xFFFF0000, and an ARGB value with no
            // palette entry is kept exactly.
            Assert.Equal(unchecked((int)0xFFFF0000), loadedFont.Color);
            Assert.Equal(unchecked((int)0xFF123456), loaded.RangeAbsolute(3, 1).Font.Color);
        }

        [Fact]
        public void InteriorIsKeptInTheSavedFile()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            spreadsheet.RangeAbsolute(1, 1).Interior.ColorIndex = 6;
            var interior = spreadsheet.RangeAbsolute(2, 1).Interior;
            interior.Color = unchecked((int)0xFF00FF00);
            interior.PatternColorIndex = 5;
            interior.PatternColor = unchecked((int)0xFF0000FF);
            var cleared = spreadsheet.RangeAbsolute(3, 1).Interior;
            // Setting solid and then -4142 must leave no fill, seen below as ClosedXML's None
            // pattern type.
            cleared.Pattern = 1;
            cleared.Pattern = -4142;
            var fileName = Spreadsheets.TempFile(".xlsx");

            var loaded = Spreadsheets.SaveAndLoad(spreadsheet, fileName);

            Assert.Equal(6, loaded.RangeAbsolute(1, 1).Interior.ColorIndex);
            // The green given as ARGB reads back as palette index 4, and its pattern as 1, solid,
            // though no pattern was set: giving a colour makes the fill solid.
            Assert.Equal(4, loaded.RangeAbsolute(2, 1).Interior.ColorIndex);
            Assert.Equal(unchecked((int)0xFF00FF00), loaded.RangeAbsolute(2, 1).Interior.Color);
            Assert.Equal(1, loaded.RangeAbsolute(2, 1).Interior.Pattern);
            Assert.Equal(-4142, loaded.RangeAbsolute(3, 1).Interior.Pattern);
            var sheet = new XLWorkbook(fileName).Worksheet(1);
            Assert.Equal(XLFillPatternValues.Solid, sheet.Cell(2, 1).Style.Fill.PatternType);
            Assert.Equal(XLFillPatternValues.None, sheet.Cell(3, 1).Style.Fill.PatternType);
        }

        [Fact]
        public void BordersAreDrawnWhereAsked()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            // Without a third argument only the outline is drawn: A1 gets top and left but not
            // right or bottom, and B2 gets the bottom.
            spreadsheet.RangeStringArea("A1", "B2").SetBorders(Thin, Red);
            // With true the inner lines are drawn too, so D1, the top left cell, also gets a thick
            // right and bottom.
            spreadsheet.RangeStringArea("D1", "E2").SetBorders(Thick, Red, true);
            // These keep only the inner vertical or only the inner horizontal lines: G1 gets a
            // right border and no bottom, J1 the reverse.
            spreadsheet.RangeStringArea("G1", "H2").SetBordersInsideNoHorizontal(Thin, Red);
            spreadsheet.RangeStringArea("J1", "K2").SetBordersInsideNoVertical(Thin, Red);
            spreadsheet.RangeString("M1").SetBordersTop(Thick, Red);
            spreadsheet.RangeString("N1").SetBordersBottom(Thin, Red);
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            var sheet = new XLWorkbook(fileName).Worksheet(1);
            Func<string, IXLBorder> border = cell => sheet.Cell(cell).Style.Border;

            Assert.Equal(XLBorderStyleValues.Thin, border("A1").TopBorder);
            Assert.Equal(XLBorderStyleValues.Thin, border("A1").LeftBorder);
            Assert.Equal(XLColor.FromArgb(255, 0, 0), border("A1").TopBorderColor);
            Assert.Equal(XLBorderStyleValues.None, border("A1").RightBorder);
            Assert.Equal(XLBorderStyleValues.None, border("A1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.Thin, border("B2").BottomBorder);
            Assert.Equal(XLBorderStyleValues.Thick, border("D1").RightBorder);
            Assert.Equal(XLBorderStyleValues.Thick, border("D1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.Thin, border("G1").RightBorder);
            Assert.Equal(XLBorderStyleValues.None, border("G1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.None, border("J1").RightBorder);
            Assert.Equal(XLBorderStyleValues.Thin, border("J1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.Thick, border("M1").TopBorder);
            Assert.Equal(XLBorderStyleValues.None, border("M1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.Thin, border("N1").BottomBorder);
            Assert.Equal(XLBorderStyleValues.None, border("N1").LeftBorder);
        }

        [Fact]
        public void ColourIndexesAndLineStylesOutsideExcelsListsAreRefused()
        {
            var range = Spreadsheets.CreateWithNewFile().RangeAbsolute(1, 1);

            // Palette indexes 0 and 57 are refused, as are border weight 3 and pattern 2, which
            // lie between accepted values.
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Font.ColorIndex = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Interior.ColorIndex = 57);
            Assert.Throws<ArgumentOutOfRangeException>(() => range.SetBorders(3, Red));
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Interior.Pattern = 2);
            // A colour outside the palette has no index, so reading ColorIndex throws.
            range.Font.Color = unchecked((int)0xFF010203);
            Assert.Throws<IndexOutOfRangeException>(() => range.Font.ColorIndex);
        }

        [Fact]
        public void AColourListedTwiceReadsAsItsFirstIndex()
        {
            var font = Spreadsheets.CreateWithNewFile().RangeAbsolute(1, 1).Font;

            // Index 25 holds the same colour as index 11, so reading back gives 11, not the index
            // written.
            font.ColorIndex = 25;

            Assert.Equal(11, font.ColorIndex);
        }
    }
}
