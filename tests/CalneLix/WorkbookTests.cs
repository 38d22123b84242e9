/*
 * Covers workbook handling: the licence check in the constructor, adding, removing and renaming
 * sheets, and keeping values and the active sheet through save and load. It also covers loading a
 * semicolon CSV as text and calculating formulas on load. Objects come from Spreadsheets.Create,
 * which skips the constructor.
 */
using System;
using System.IO;
using System.Text;
using CalneLix.Spreadsheet;
using Xunit;

namespace CalneLix.Tests
{
    public class WorkbookTests
    {
        [Fact]
        public void TheLicenceCheckRefusesTheSerialKey()
        {
            // Calling the constructor directly shows the refusal that the helper avoids.
            Assert.Throws<InvalidOperationException>(() => new MyExcelSpreadsheet());
        }

        [Fact]
        public void ManagesSheetsAndKeepsValuesThroughSaveAndLoad()
        {
            var spreadsheet = Spreadsheets.Create();
            spreadsheet.NewFile();
            Assert.Equal("Hoja1", spreadsheet.GetSheetName(0));

            // AddSheet returns the new sheet's index and makes that sheet active.
            Assert.Equal(1, spreadsheet.AddSheet());
            Assert.Equal("Hoja2", spreadsheet.ActiveSheet.Name);
            Assert.Equal(2, spreadsheet.AddSheet("Datos"));
            // The sheets become Hoja1 and Datos. Hoja3 is then added and Datos removed, leaving
            // Hoja1 and Hoja3.
            spreadsheet.RemoveSheet(1);
            Assert.Equal(2, spreadsheet.GetSheetCount());
            spreadsheet.AddSheet();
            spreadsheet.RemoveSheet(1);
            Assert.Equal(2, spreadsheet.AddSheet());
            // Default names keep counting past removed sheets, so the next one is Hoja4, not
            // Hoja2.
            Assert.Equal("Hoja4", spreadsheet.ActiveSheet.Name);
            spreadsheet.RemoveSheet(2);
            spreadsheet.SetSheetName(1, "Resumen");

            spreadsheet.SelectSheet(0);
            spreadsheet.SetCellValue(1, 1, "texto");
            spreadsheet.SetCellValue(2, 3, 12.5);
            spreadsheet.SelectSheet(1);

            var loaded = Spreadsheets.SaveAndLoad(spreadsheet, Spreadsheets.TempFile(".xlsx"));
            // The sheet selected before saving is the active one after loading.
            Assert.Equal("Resumen", loaded.ActiveSheet.Name);
            loaded.SelectSheet(0);
            Assert.Equal("Hoja1", loaded.GetSheetName(0));
            Assert.Equal("texto", loaded.GetCellValue(1, 1));
            Assert.Equal(12.5, loaded.GetCellValue(2, 3));
            Assert.Null(loaded.GetCellValue(5, 5));

            loaded.CloseFile();
            // After CloseFile there is no workbook, so reading ActiveSheet throws.
            Assert.Throws<NullReferenceException>(() => loaded.ActiveSheet);
        }

        [Fact]
        public void LoadsASemicolonCsvAsText()
        {
            var fileName = Spreadsheets.TempFile(".CSV");
            File.WriteAllBytes(fileName, Encoding.Latin1.GetBytes("codigo;nombre;importe\r\n\"0012\";\"Peña; S.A.\";\"1,5\"\r\n0034;\"Dice \"\"hola\"\"\";7\r\n"));
            var spreadsheet = Spreadsheets.Create();

            // The upper-case extension is still read as CSV from Latin-1 bytes. Quoted fields keep
            // their semicolons, doubled quotes become one, and number-like fields such as 0012,
            // 1,5 and 7 stay text.
            spreadsheet.LoadFile(fileName);

            Assert.Equal("0012", spreadsheet.GetCellValue(2, 1));
            Assert.Equal("Peña; S.A.", spreadsheet.GetCellValue(2, 2));
            Assert.Equal("1,5", spreadsheet.GetCellValue(2, 3));
            Assert.Equal("Dice \"hola\"", spreadsheet.GetCellValue(3, 2));
            Assert.Equal("7", spreadsheet.GetCellValue(3, 3));
        }

        [Fact]
        public void LoadFileCanCalculateTheFormulas()
        {
            var spreadsheet = Spreadsheets.CreateWithNewFile();
            spreadsheet.SetCellValue(1, 1, 4);
            spreadsheet.RangeAbsolute(1, 2).Formula = "=A1*3";
            var fileName = Spreadsheets.TempFile(".xlsx");
            spreadsheet.SaveFile(fileName);

            var loaded = Spreadsheets.Create();
            // The true argument makes loading compute formulas, here 4 * 3 = 12, and switches on
            // iterative calculation.
            loaded.LoadFile(fileName, true);

            Assert.True(loaded.ActiveWorkbook.CalculationOptions.EnableIterativeCalculation);
            Assert.Equal(12.0, loaded.GetCellValue(1, 2));
        }
    }
}
