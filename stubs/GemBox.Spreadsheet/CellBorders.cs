// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class CellBorders
    {
        private readonly IXLRange _range;

        internal CellBorders(IXLRange range)
        {
            _range = range;
        }

        /// <summary>
        /// Each edge of each cell is drawn by the outer flag of its side (Top, Bottom, Left, Right)
        /// where the cell lies on that side of the block, and by Horizontal or Vertical inside it.
        /// </summary>
        public void SetBorders(MultipleBorders multipleBorders, SpreadsheetColor lineColor, LineStyle lineStyle)
        {
            var color = CellStyle.ToXLColor(lineColor);
            var style = CellStyle.ConvertEnum<XLBorderStyleValues>(lineStyle);
            var first = _range.RangeAddress.FirstAddress;
            var last = _range.RangeAddress.LastAddress;

            foreach (var cell in _range.Cells())
            {
                var row = cell.Address.RowNumber;
                var column = cell.Address.ColumnNumber;
                var border = cell.Style.Border;

                if (Draws(multipleBorders, MultipleBorders.Top, MultipleBorders.Horizontal, row == first.RowNumber))
                {
                    border.SetTopBorder(style).Border.SetTopBorderColor(color);
                }
                if (Draws(multipleBorders, MultipleBorders.Bottom, MultipleBorders.Horizontal, row == last.RowNumber))
                {
                    border.SetBottomBorder(style).Border.SetBottomBorderColor(color);
                }
                if (Draws(multipleBorders, MultipleBorders.Left, MultipleBorders.Vertical, column == first.ColumnNumber))
                {
                    border.SetLeftBorder(style).Border.SetLeftBorderColor(color);
                }
                if (Draws(multipleBorders, MultipleBorders.Right, MultipleBorders.Vertical, column == last.ColumnNumber))
                {
                    border.SetRightBorder(style).Border.SetRightBorderColor(color);
                }
            }
        }

        private static bool Draws(MultipleBorders multipleBorders, MultipleBorders outer, MultipleBorders inner, bool onEdge)
        {
            return (multipleBorders & (onEdge ? outer : inner)) != 0;
        }
    }
}
