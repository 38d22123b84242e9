// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelRow
    {
        private readonly IXLRow _row;

        internal ExcelRow(IXLRow row)
        {
            _row = row;
        }

        public int Index
        {
            get { return _row.RowNumber() - 1; }
        }

        /// <summary>
        /// In twips, 20 to the point
        /// </summary>
        public int Height
        {
            get { return (int)Math.Round(_row.Height * 20); }
            set { _row.Height = value / 20.0; }
        }
    }

    public class ExcelRowCollection
    {
        private readonly IXLWorksheet _sheet;

        internal ExcelRowCollection(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        public ExcelRow this[int index]
        {
            get { return new ExcelRow(_sheet.Row(index + 1)); }
        }

        /// <summary>
        /// Deletes count rows from index on; the rows below move up
        /// </summary>
        public void Remove(int index, int count)
        {
            _sheet.Rows(index + 1, index + count).Delete();
        }
    }
}
