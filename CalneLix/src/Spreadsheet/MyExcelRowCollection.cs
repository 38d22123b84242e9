/*
 * Holds the row wrappers filled by the spreadsheet's RangeRows and lets a caller read them by
 * 1-based position or set one height on all of them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyExcelRowCollection")]
    [Guid("F3F13CB6-A24B-4BF5-B94D-79131C628220")]
    [ComVisible(false)]
    public class MyExcelRowCollection
    {
        private List<MyExcelRow> _rows;

        public MyExcelRowCollection()
        {
            _rows = new List<MyExcelRow>();
        }

        internal void Add(MyExcelRow row)
        {
            _rows.Add(row);
        }

        public int RowsCount()
        {
            return _rows.Count;
        }

        public MyExcelRow Rows(int rowIndex)
        {
            // Position 1 is the first row added; 0 or a value above RowsCount throws from the
            // list.
            return _rows[rowIndex - 1];
        }

        public int RowHeight
        { 
            // Write-only; on an empty collection it changes nothing.
            set
            {
                foreach (var row in _rows)
                {
                    row.RowHeight = value;
                }
            }
        }
    }
}
