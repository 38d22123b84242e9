// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelColumn
    {
        private readonly IXLColumn _column;

        internal ExcelColumn(IXLColumn column)
        {
            _column = column;
        }

        public int Index
        {
            get { return _column.ColumnNumber() - 1; }
        }

        /// <summary>
        /// In 1/256 of a character
        /// </summary>
        public int Width
        {
            get { return (int)Math.Round(_column.Width * 256); }
            set { _column.Width = value / 256.0; }
        }
    }

    public class ExcelColumnCollection
    {
        private readonly IXLWorksheet _sheet;

        internal ExcelColumnCollection(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        public ExcelColumn this[int index]
        {
            get { return new ExcelColumn(_sheet.Column(index + 1)); }
        }

        /// <summary>
        /// 0 gives "A", 25 "Z" and 26 "AA"
        /// </summary>
        public static string ColumnIndexToName(int columnIndex)
        {
            return XLHelper.GetColumnLetterFromNumber(columnIndex + 1);
        }
    }
}
