// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// A solid fill shows its foreground colour in a cell and its background colour in a
    /// conditional format. ClosedXML keeps the shown colour in BackgroundColor and the other one in
    /// PatternColor, which it drops for a solid fill: there the other colour reads as the shown one.
    /// </summary>
    public class ExcelFillPattern
    {
        private readonly CellStyle _style;

        internal ExcelFillPattern(CellStyle style)
        {
            _style = style;
        }

        public FillPatternStyle PatternStyle
        {
            get { return CellStyle.ConvertEnum<FillPatternStyle>(_style.Read.Fill.PatternType); }
            set { _style.Write.Fill.PatternType = CellStyle.ConvertEnum<XLFillPatternValues>(value); }
        }

        public SpreadsheetColor PatternForegroundColor
        {
            get { return GetColor(true); }
            set { SetColor(true, value); }
        }

        public SpreadsheetColor PatternBackgroundColor
        {
            get { return GetColor(false); }
            set { SetColor(false, value); }
        }

        private bool Shows(bool foreground)
        {
            return foreground != _style.IsConditional;
        }

        private SpreadsheetColor GetColor(bool foreground)
        {
            var fill = _style.Read.Fill;
            return _style.ToColor(Shows(foreground) || fill.PatternType == XLFillPatternValues.Solid ? fill.BackgroundColor : fill.PatternColor);
        }

        private void SetColor(bool foreground, SpreadsheetColor color)
        {
            if (Shows(foreground))
            {
                _style.Write.Fill.BackgroundColor = CellStyle.ToXLColor(color);
            }
            else
            {
                _style.Write.Fill.PatternColor = CellStyle.ToXLColor(color);
            }
        }
    }
}
