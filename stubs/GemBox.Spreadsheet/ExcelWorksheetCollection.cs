// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System.Linq;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelWorksheetCollection
    {
        private readonly XLWorkbook _workbook;

        internal ExcelWorksheetCollection(XLWorkbook workbook)
        {
            _workbook = workbook;
        }

        public int Count
        {
            get { return _workbook.Worksheets.Count; }
        }

        public ExcelWorksheet this[int index]
        {
            get { return new ExcelWorksheet(_workbook.Worksheet(index + 1)); }
        }

        public ExcelWorksheet Add(string name)
        {
            return new ExcelWorksheet(_workbook.Worksheets.Add(name));
        }

        public void Remove(int index)
        {
            _workbook.Worksheets.Delete(index + 1);
        }

        /// <summary>
        /// The sheet shown when the file is opened, saved as the workbook's active and selected tab
        /// </summary>
        public ExcelWorksheet ActiveWorksheet
        {
            get
            {
                var sheet = _workbook.Worksheets.FirstOrDefault(worksheet => worksheet.TabActive) ?? _workbook.Worksheets.FirstOrDefault();
                return sheet == null ? null : new ExcelWorksheet(sheet);
            }
            set
            {
                foreach (var sheet in _workbook.Worksheets)
                {
                    sheet.TabSelected = sheet == value.Sheet;
                }
                value.Sheet.TabActive = true;
            }
        }
    }
}
