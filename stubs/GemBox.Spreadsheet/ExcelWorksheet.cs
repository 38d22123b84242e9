// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;
using ClosedXML.Excel;
using GemBox.Spreadsheet.ConditionalFormatting;

namespace GemBox.Spreadsheet
{
    public class ExcelWorksheet
    {
        internal IXLWorksheet Sheet { get; }

        internal ExcelWorksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
        }

        public int Index
        {
            get { return Sheet.Position - 1; }
        }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        /// <summary>
        /// In 1/256 of a character
        /// </summary>
        public int DefaultColumnWidth
        {
            get { return (int)Math.Round(Sheet.ColumnWidth * 256); }
            set { Sheet.ColumnWidth = value / 256.0; }
        }

        /// <summary>
        /// Every cell of the sheet
        /// </summary>
        public CellRange Cells
        {
            get { return new CellRange(Sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public ExcelColumnCollection Columns
        {
            get { return new ExcelColumnCollection(Sheet); }
        }

        public ExcelRowCollection Rows
        {
            get { return new ExcelRowCollection(Sheet); }
        }

        public ExcelPictureCollection Pictures
        {
            get { return new ExcelPictureCollection(Sheet); }
        }

        public ConditionalFormattingRuleCollection ConditionalFormatting
        {
            get { return new ConditionalFormattingRuleCollection(Sheet); }
        }

        /// <summary>
        /// This stub only lets Panes be written and only the frozen row and column counts reach the
        /// sheet; GemBox.Spreadsheet's own Panes property can also be read.
        /// </summary>
        public WorksheetPanes Panes
        {
            set { Sheet.SheetView.Freeze(value.RowSplit, value.ColumnSplit); }
        }
    }
}
