// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// A block of cells. Setting Value or Formula sets every cell; reading gives the first cell's.
    /// </summary>
    public class CellRange : IEnumerable<ExcelCell>
    {
        internal IXLRange Range { get; }

        internal CellRange(IXLRange range)
        {
            Range = range;
        }

        /// <summary>
        /// A cell by its row and column inside this range
        /// </summary>
        public ExcelCell this[int row, int column]
        {
            get { return new ExcelCell(Range.Cell(row + 1, column + 1)); }
        }

        public CellRange GetSubrangeAbsolute(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            return new CellRange(Range.Worksheet.Range(firstRow + 1, firstColumn + 1, lastRow + 1, lastColumn + 1));
        }

        /// <summary>
        /// width columns and height rows from a cell given inside this range
        /// </summary>
        public CellRange GetSubrangeRelative(int relativeRow, int relativeColumn, int width, int height)
        {
            return new CellRange(Range.Range(relativeRow + 1, relativeColumn + 1, relativeRow + height, relativeColumn + width));
        }

        /// <summary>
        /// A cell such as "B2" or a block such as "A1:C3"
        /// </summary>
        public CellRange GetSubrange(string reference)
        {
            return new CellRange(Range.Worksheet.Range(reference));
        }

        public CellRange GetSubrange(string firstCell, string lastCell)
        {
            return new CellRange(Range.Worksheet.Range(firstCell, lastCell));
        }

        public bool Merged
        {
            get { return Range.IsMerged(); }
            set
            {
                if (value)
                {
                    Range.Merge();
                }
                else
                {
                    Range.Unmerge();
                }
            }
        }

        public object Value
        {
            get { return First.Value; }
            set
            {
                foreach (var cell in this)
                {
                    cell.Value = value;
                }
            }
        }

        public string Formula
        {
            get { return First.Formula; }
            set
            {
                foreach (var cell in this)
                {
                    cell.Formula = value;
                }
            }
        }

        public ExcelComment Comment
        {
            get { return First.Comment; }
        }

        public CellStyle Style
        {
            get { return new CellStyle(Range); }
        }

        public string StartPosition
        {
            get { return Range.RangeAddress.FirstAddress.ToStringRelative(); }
        }

        public string EndPosition
        {
            get { return Range.RangeAddress.LastAddress.ToStringRelative(); }
        }

        private ExcelCell First
        {
            get { return new ExcelCell(Range.FirstCell()); }
        }

        public IEnumerator<ExcelCell> GetEnumerator()
        {
            return Range.Cells().Select(cell => new ExcelCell(cell)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
