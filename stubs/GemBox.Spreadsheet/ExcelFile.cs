// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System.IO;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelFile
    {
        internal XLWorkbook Workbook { get; }

        public ExcelFile() : this(new XLWorkbook())
        {
        }

        private ExcelFile(XLWorkbook workbook)
        {
            Workbook = workbook;
            Worksheets = new ExcelWorksheetCollection(workbook);
        }

        public ExcelWorksheetCollection Worksheets { get; }

        public CalculationOptions CalculationOptions { get; } = new CalculationOptions();

        /// <summary>
        /// Loads an .xlsx file
        /// </summary>
        public static ExcelFile Load(string path)
        {
            return new ExcelFile(new XLWorkbook(path));
        }

        /// <summary>
        /// Loads delimited text into one worksheet, a record a row
        /// </summary>
        public static ExcelFile Load(TextReader reader, CsvLoadOptions options)
        {
            var file = new ExcelFile();
            var sheet = file.Workbook.Worksheets.Add("Sheet1");
            var row = 1;
            foreach (var record in options.ReadRecords(reader))
            {
                for (var column = 0; column < record.Count; column++)
                {
                    sheet.Cell(row, column + 1).Value = options.ToValue(record[column]);
                }
                row++;
            }
            return file;
        }

        /// <summary>
        /// Saves as .xlsx
        /// </summary>
        public void Save(string path)
        {
            Workbook.SaveAs(path);
        }

        /// <summary>
        /// Evaluates every formula in the workbook
        /// </summary>
        public void Calculate()
        {
            Workbook.RecalculateAllFormulas();
        }
    }

    /// <summary>
    /// ClosedXML has no iterative calculation; the setting is kept for the caller.
    /// </summary>
    public class CalculationOptions
    {
        public bool EnableIterativeCalculation { get; set; }
    }
}
