/*
 * Collects column wrappers added from inside the assembly, which callers read back by 1-based
 * position or resize all at once.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyExcelColumnCollection"), Guid("83EB4C0F-7443-48FF-90BB-B64D1E764887"), ComVisible(false)]
    public class MyExcelColumnCollection
    {
        private List<MyExcelColumn> _columns;

        public MyExcelColumnCollection()
        {
            _columns = new List<MyExcelColumn>();
        }

        internal void Add(MyExcelColumn column)
        {
            _columns.Add(column);
        }

        public int ColumnsCount()
        {
            return _columns.Count;
        }

        public MyExcelColumn Columns(int columnIndex)
        {
            // Columns(1) returns the first wrapper; 0 or any value above ColumnsCount() makes the
            // list indexer throw.
            return _columns[columnIndex - 1];
        }

        /// <summary>
        /// Write-only: sets the same width on each held column, and does nothing when none are
        /// held.
        /// </summary>
        public int ColumnWidth
        {
            set
            {
                foreach (var column in _columns)
                {
                    column.ColumnWidth = value;
                }
            }
        }
    }
}
