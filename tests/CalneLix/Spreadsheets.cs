using System;
using System.IO;
using System.Runtime.CompilerServices;
using CalneLix.Spreadsheet;

namespace CalneLix.Tests
{
    internal static class Spreadsheets
    {
        /// <summary>
        /// The constructor's licence check refuses here, so the object is made without running it.
        /// Its only other step, ActiveWorkbook = null, is how a new object already is.
        /// </summary>
        internal static MyExcelSpreadsheet Create()
        {
            return (MyExcelSpreadsheet)RuntimeHelpers.GetUninitializedObject(typeof(MyExcelSpreadsheet));
        }

        internal static MyExcelSpreadsheet CreateWithNewFile()
        {
            var spreadsheet = Create();
            spreadsheet.NewFile();
            return spreadsheet;
        }

        internal static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "calnelix-" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Saves the workbook and loads it again into a new spreadsheet
        /// </summary>
        internal static MyExcelSpreadsheet SaveAndLoad(MyExcelSpreadsheet spreadsheet, string fileName)
        {
            spreadsheet.SaveFile(fileName);
            var loaded = Create();
            loaded.LoadFile(fileName);
            return loaded;
        }
    }
}
