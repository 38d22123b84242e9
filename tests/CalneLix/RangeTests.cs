/*
 * Covers the wrapper's cell ranges: the forms a range can be addressed in, values and formulas
 * written through it and calculated by SaveFile, and R1C1 formulas turned into per-cell A1
 * references. It also covers layout that must survive a save and reload, and the alignment numbers
 * the wrapper accepts.
 */
using System;
using Xunit;

namespace CalneLix.Tests
{
    public class RangeTests
    {
        [Fact]
        public void AddressesCellsAndBlocksInEveryForm()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();

            // Row comes before column, so row 2, column 3 is C2. The area form takes first row,
            // first column, last row, last column.
            Assert.Equal("C2", spreadsheet.RangeAbsolute(2, 3).Position);
            Assert.Equal("A1:B3", spreadsheet.RangeAbsoluteArea(1, 1, 3, 2).Position);
            // Starting at B2, the 3 spans columns B to D and the 2 spans rows 2 and 3.
            Assert.Equal("B2:D3", spreadsheet.RangeRelative(2, 2, 3, 2).Position);
            Assert.Equal("B2", spreadsheet.RangeString("B2").Position);
            Assert.Equal("A1:C3", spreadsheet.RangeStringArea("A1", "C3").Position);
        }

        [Fact]
        public void SetsValuesAndFormulasThatSaveFileCalculates()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            // Giving the area a single value puts 3 in both A1 and B1.
            spreadsheet.RangeAbsoluteArea(1, 1, 1, 2).Value = 3;
            // A string starting with "=" set through Value is kept as a formula, as the Formula
            // check below shows.
            spreadsheet.RangeAbsolute(2, 1).Value = "=A1+B1";
            spreadsheet.RangeAbsolute(2, 2).Formula = "=SUM(A1:B1)";
            spreadsheet.RangeAbsolute(3, 1).Formula = "=SEARCH(\"b\",\"abc\")";

            spreadsheet.SaveFile(Spreadsheets.TempFile(".xlsx"));

            Assert.Equal(3.0, spreadsheet.RangeAbsolute(1, 2).Value);
            Assert.Equal("=A1+B1", spreadsheet.RangeAbsolute(2, 1).Formula);
            // SaveFile computes the formulas: A1+B1 and SUM both give 3 + 3 = 6, and SEARCH finds
            // "b" at position 2.
            Assert.Equal(6.0, spreadsheet.GetCellValue(2, 1));
            Assert.Equal(6.0, spreadsheet.GetCellValue(2, 2));
            Assert.Equal(2.0, spreadsheet.GetCellValue(3, 1));
        }

        [Fact]
        public void DecodesR1C1FormulasForEachCell()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            spreadsheet.SetCellValue(1, 1, 2);
            spreadsheet.SetCellValue(1, 2, 5);
            spreadsheet.SetCellValue(2, 1, 10);

            // Each cell gets its own A1 form. The relative R[-2]C points two rows up in the same
            // column, while R2C1 stays fixed on A2. So A3 becomes A1*A2 = 2 * 10 = 20, and B3
            // becomes B1*A2 = 5 * 10 = 50.
            spreadsheet.RangeAbsoluteArea(3, 1, 3, 2).Formula = "=R[-2]C*R2C1";
            spreadsheet.RangeAbsolute(4, 3).Value = "=R[-1]C[-1]+RC[-1]";
            spreadsheet.SaveFile(Spreadsheets.TempFile(".xlsx"));

            Assert.Equal("=A1*A2", spreadsheet.RangeAbsolute(3, 1).Formula);
            Assert.Equal("=B1*A2", spreadsheet.RangeAbsolute(3, 2).Formula);
            // In C4, R[-1]C[-1] is B3 and RC[-1] is B4, which is empty, so the sum is 50 + 0 = 50.
            Assert.Equal("=B3+B4", spreadsheet.RangeAbsolute(4, 3).Formula);
            Assert.Equal(20.0, spreadsheet.GetCellValue(3, 1));
            Assert.Equal(50.0, spreadsheet.GetCellValue(3, 2));
            Assert.Equal(50.0, spreadsheet.GetCellValue(4, 3));
        }

        [Fact]
        public void KeepsTheCellLayoutInTheSavedFile()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            var range = spreadsheet.RangeAbsoluteArea(1, 1, 2, 2);
            range.Merge();
            range.NumberFormat = "0.00";
            range.WrapText = true;
            range.HorizontalAlignment = -4108;
            range.VerticalAlignment = -4160;
            range.Comment = "nota";

            // Reloading into a fresh object checks what the file holds rather than the first
            // object's state.
            var file = Spreadsheets.SaveAndLoad(spreadsheet, Spreadsheets.TempFile(".xlsx"));
            var loaded = file.RangeAbsoluteArea(1, 1, 2, 2);

            Assert.True(loaded.Merged);
            Assert.Equal("0.00", loaded.NumberFormat);
            Assert.True(loaded.WrapText);
            Assert.Equal(-4108, loaded.HorizontalAlignment);
            Assert.Equal(-4160, loaded.VerticalAlignment);
            Assert.Equal("nota", loaded.Comment);
            // Cells is indexed from 0, so [0, 0] is A1, and its comment is saved hidden.
            Assert.False(file.ActiveSheet.Cells[0, 0].Comment.IsVisible);
        }

        [Fact]
        public void AlignmentsTakeAndGiveOnlyExcelsConstants()
        {
            var range = Spreadsheets.CreateWithNewFile().RangeAbsolute(1, 1);

            // A fresh cell's horizontal alignment cannot be read, while its vertical alignment
            // reads -4107.
            Assert.Throws<ArgumentOutOfRangeException>(() => range.HorizontalAlignment);
            Assert.Equal(-4107, range.VerticalAlignment);
            // Each setter has its own accepted set: -4107, which is valid vertically, is refused
            // horizontally.
            Assert.Throws<ArgumentOutOfRangeException>(() => range.HorizontalAlignment = -4107);
            Assert.Throws<ArgumentOutOfRangeException>(() => range.VerticalAlignment = -4131);
            range.HorizontalAlignment = -4152;
            Assert.Equal(-4152, range.HorizontalAlignment);
        }
    }
}
