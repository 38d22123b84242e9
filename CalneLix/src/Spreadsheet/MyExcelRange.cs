/*
 * Exposes a GemBox cell range through properties that use integer codes, converting alignment,
 * color-index and line-style codes through MyExcelConstants. Value, Formula and FormulaR1C1 form a
 * chain: a string starting with "=" goes to Formula, which sends anything
 * MyExcelSpreadsheet.IsFormulaR1C1 accepts on to FormulaR1C1, where each cell gets its own decoded
 * formula. The Font and Interior wrappers are built on first read and cached. Their setters copy
 * another wrapper's underlying object into this range's style.
 */
using System;
using System.Runtime.InteropServices;

using GemBox.Spreadsheet;
using GemBox.Spreadsheet.ConditionalFormatting;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyExcelRange"), Guid("1BAC04C8-185A-48CA-B35B-066E58874F1F"), ComVisible(false)]
    public class MyExcelRange
    {
        private CellRange Range { get; }
        private MyExcelFont _font;
        private MyExcelInterior _interior;

        public MyExcelRange(CellRange range) { Range = range; }

        internal CellRange GetCellRange()
        {
            return Range;
        }

        public bool Merged
        {
            get { return Range.Merged; }
            set { Range.Merged = value; }
        }

        public void Merge() { Range.Merged = true; }

        /// <summary>
        /// The getter throws for any GemBox alignment other than Left, Center and Right, because
        /// the converter has no code for it.
        /// </summary>
        public int HorizontalAlignment
        {
            get { return MyExcelConstants.ConvertHorizontalAlignment_GemBoxToExcel(Range.Style.HorizontalAlignment); }
            set
            {
                Range.Style.HorizontalAlignment = MyExcelConstants.ConvertHorizontalAlignment_ExcelToGemBox(value);
            }
        }

        public int VerticalAlignment
        {
            get { return MyExcelConstants.ConvertVerticalAlignment_GemBoxToExcel(Range.Style.VerticalAlignment); }
            set
            {
                Range.Style.VerticalAlignment = MyExcelConstants.ConvertVerticalAlignment_ExcelToGemBox(value);
            }
        }

        public bool WrapText
        {
            get { return Range.Style.WrapText; }
            set
            {
                Range.Style.WrapText = value;
            }
        }

        /// <summary>
        /// Non-strings and strings without a leading "=" are stored as plain values, while "=A1+1"
        /// is routed through Formula.
        /// </summary>
        public object Value
        {
            get { return Range.Value; }
            set
            {
                var formula = value as string;
                if (formula != null && formula.StartsWith("="))
                {
                    Formula = formula;
                }
                else
                {
                    Range.Value = value;
                }
            }
        }

        /// <summary>
        /// Strings that IsFormulaR1C1 accepts go to FormulaR1C1 for per-cell decoding; all others
        /// are set on the whole range at once.
        /// </summary>
        public string Formula
        {
            get { return Range.Formula; }
            set
            {
                if (MyExcelSpreadsheet.IsFormulaR1C1(value))
                {
                    FormulaR1C1 = value;
                }
                else
                {
                    Range.Formula = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the same Range.Formula that Formula returns, with no conversion to
        /// R1C1.
        /// </summary>
        public string FormulaR1C1
        {
            get { return Range.Formula; }
            set
            {
                // Each cell's own row and column index go to DecodeFormulaR1C1, so one R1C1 string
                // can yield a different formula in each cell.
                foreach (var cell in Range)
                {
                    if (cell != null)
                    {
                        cell.Formula = MyExcelSpreadsheet.DecodeFormulaR1C1(cell.Row.Index, cell.Column.Index, value);
                    }
                }
            }
        }

        public string NumberFormat
        {
            get { return Range.Style.NumberFormat; }
            set
            {
                Range.Style.NumberFormat = value;
            }
        }

        public string Comment
        {
            get { return Range.Comment.Text; }
            set
            {
                // Every cell gets the same text, and each comment is marked not visible after its
                // text is set.
                foreach (var cell in Range)
                {
                    if (cell != null)
                    {
                        cell.Comment.Text = value;
                        cell.Comment.IsVisible = false;
                    }
                }
            }
        }

        public MyExcelFont Font
        {
            // Built on first read and then reused; it wraps whatever Range.Style.Font was at that
            // moment.
            get { return _font ?? (_font = new MyExcelFont(Range.Style.Font)); }
            set
            {
                // Puts the other wrapper's ExcelFont object into this range's style; passing null
                // throws NullReferenceException.
                Range.Style.Font = value.GetFont();
            }
        }

        public MyExcelInterior Interior
        {
            // Created once over the current FillPattern and reused on later reads.
            get { return _interior ?? (_interior = new MyExcelInterior(Range.Style.FillPattern, false)); }
            set
            {
                Range.Style.FillPattern = value.GetExcelFillPattern();
            }
        }

        /// <summary>
        /// Outside covers the range's outer edges, and insideBorders adds the inner lines. Both
        /// codes are converted before SetBorders runs, so a bad code throws and no border changes.
        /// </summary>
        public void SetBorders(int lineStyle, int colorIndex, bool insideBorders = false)
        {
            var borders = MultipleBorders.Outside;
            if (insideBorders)
                borders = borders | MultipleBorders.Inside;
            Range.Style.Borders.SetBorders(borders, MyExcelConstants.ConvertColorIndex_ExcelToGemBox(colorIndex), MyExcelConstants.ConvertLineStyle_ExcelToGemBox(lineStyle));
        }

        public void SetBordersInsideNoHorizontal(int lineStyle, int colorIndex)
        {
            // Draws the outer edges plus the inner vertical lines only, leaving rows inside the
            // range without separators.
            var borders = MultipleBorders.Outside | MultipleBorders.Vertical;
            Range.Style.Borders.SetBorders(borders, MyExcelConstants.ConvertColorIndex_ExcelToGemBox(colorIndex), MyExcelConstants.ConvertLineStyle_ExcelToGemBox(lineStyle));
        }

        public void SetBordersInsideNoVertical(int lineStyle, int colorIndex)
        {
            var borders = MultipleBorders.Outside | MultipleBorders.Horizontal;
            Range.Style.Borders.SetBorders(borders, MyExcelConstants.ConvertColorIndex_ExcelToGemBox(colorIndex), MyExcelConstants.ConvertLineStyle_ExcelToGemBox(lineStyle));
        }

        public void SetBordersTop(int lineStyle, int colorIndex)
        {
            Range.Style.Borders.SetBorders(MultipleBorders.Top, MyExcelConstants.ConvertColorIndex_ExcelToGemBox(colorIndex), MyExcelConstants.ConvertLineStyle_ExcelToGemBox(lineStyle));
        }

        public void SetBordersBottom(int lineStyle, int colorIndex)
        {
            Range.Style.Borders.SetBorders(MultipleBorders.Bottom, MyExcelConstants.ConvertColorIndex_ExcelToGemBox(colorIndex), MyExcelConstants.ConvertLineStyle_ExcelToGemBox(lineStyle));
        }

        /// <summary>
        /// Returns the start alone for a single cell, for example "B2", and "B2:D5" otherwise.
        /// </summary>
        public string Position
        {
            get { return Range.StartPosition.Equals(Range.EndPosition) ? Range.StartPosition : (Range.StartPosition + ":" + Range.EndPosition); }
        }
    }
}
