// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// The style of a block of cells or of a conditional format. Changes go to every cell of the
    /// block; reads come from its first cell.
    /// </summary>
    public class CellStyle
    {
        private readonly IXLRange _range;
        private readonly IXLStyle _conditionalStyle;
        private readonly IXLWorkbook _workbook;

        internal CellStyle(IXLRange range)
        {
            _range = range;
            _workbook = range.Worksheet.Workbook;
        }

        /// <summary>
        /// The style of a conditional format, which has no cells of its own
        /// </summary>
        internal CellStyle(IXLStyle conditionalStyle, IXLWorkbook workbook)
        {
            _conditionalStyle = conditionalStyle;
            _workbook = workbook;
        }

        /// <summary>
        /// Where changes go, fetched anew each time since ClosedXML's style objects are snapshots
        /// </summary>
        internal IXLStyle Write
        {
            get { return IsConditional ? _conditionalStyle : _range.Style; }
        }

        internal IXLStyle Read
        {
            get { return IsConditional ? _conditionalStyle : _range.FirstCell().Style; }
        }

        internal bool IsConditional
        {
            get { return _range == null; }
        }

        public HorizontalAlignmentStyle HorizontalAlignment
        {
            get { return ConvertEnum<HorizontalAlignmentStyle>(Read.Alignment.Horizontal); }
            set { Write.Alignment.Horizontal = ConvertEnum<XLAlignmentHorizontalValues>(value); }
        }

        public VerticalAlignmentStyle VerticalAlignment
        {
            get { return ConvertEnum<VerticalAlignmentStyle>(Read.Alignment.Vertical); }
            set { Write.Alignment.Vertical = ConvertEnum<XLAlignmentVerticalValues>(value); }
        }

        public bool WrapText
        {
            get { return Read.Alignment.WrapText; }
            set { Write.Alignment.WrapText = value; }
        }

        public string NumberFormat
        {
            get { return Read.NumberFormat.Format; }
            set { Write.NumberFormat.Format = value; }
        }

        public ExcelFont Font
        {
            get { return new ExcelFont(this); }
            set
            {
                var font = Font;
                font.Name = value.Name;
                font.Size = value.Size;
                font.Italic = value.Italic;
                font.Weight = value.Weight;
                font.Strikeout = value.Strikeout;
                font.Color = value.Color;
            }
        }

        public ExcelFillPattern FillPattern
        {
            get { return new ExcelFillPattern(this); }
            set
            {
                var fill = FillPattern;
                fill.PatternStyle = value.PatternStyle;
                fill.PatternForegroundColor = value.PatternForegroundColor;
                fill.PatternBackgroundColor = value.PatternBackgroundColor;
            }
        }

        public CellBorders Borders
        {
            get { return new CellBorders(_range); }
        }

        /// <summary>
        /// Converts between this library's enumerations and ClosedXML's, whose names are the same
        /// </summary>
        internal static T ConvertEnum<T>(Enum value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value.ToString());
        }

        internal static XLColor ToXLColor(SpreadsheetColor color)
        {
            return XLColor.FromArgb(color.ToArgb());
        }

        /// <summary>
        /// A theme colour, as files saved by Excel use, is taken from the workbook's theme.
        /// </summary>
        internal SpreadsheetColor ToColor(XLColor color)
        {
            if (color.ColorType == XLColorType.Theme)
            {
                color = _workbook.Theme.ResolveThemeColor(color.ThemeColor);
            }
            return SpreadsheetColor.FromArgb(color.Color.ToArgb());
        }
    }
}
