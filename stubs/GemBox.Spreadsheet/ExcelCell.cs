// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System.Globalization;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelCell
    {
        private readonly IXLCell _cell;

        internal ExcelCell(IXLCell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// Text, a number (double), a bool, a date, or null for an empty cell. A formula cell gives
        /// its result.
        /// </summary>
        public object Value
        {
            get
            {
                var value = _cell.Value;
                switch (value.Type)
                {
                    case XLDataType.Blank: return null;
                    case XLDataType.Boolean: return value.GetBoolean();
                    case XLDataType.Number: return value.GetNumber();
                    case XLDataType.DateTime: return value.GetDateTime();
                    case XLDataType.TimeSpan: return value.GetTimeSpan();
                    default: return value.ToString(CultureInfo.InvariantCulture);
                }
            }
            set { _cell.Value = XLCellValue.FromObject(value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The formula with its leading "=", or null when the cell has none
        /// </summary>
        public string Formula
        {
            get { return _cell.HasFormula ? "=" + _cell.FormulaA1 : null; }
            set { _cell.FormulaA1 = value != null && value.StartsWith("=") ? value.Substring(1) : value; }
        }

        public ExcelComment Comment
        {
            get { return new ExcelComment(_cell); }
        }

        public ExcelRow Row
        {
            get { return new ExcelRow(_cell.WorksheetRow()); }
        }

        public ExcelColumn Column
        {
            get { return new ExcelColumn(_cell.WorksheetColumn()); }
        }
    }
}
