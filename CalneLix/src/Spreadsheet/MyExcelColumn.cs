using System;
using System.Runtime.InteropServices;

using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyExcelColumn"), Guid("F6B1A05E-E76F-4CDD-85DF-D7836B634265"), ComVisible(false)]
    public class MyExcelColumn
    {
        private const int ExtraWidth = 182;
        internal const int DefaultColumnWidth = 2925;
        private ExcelColumn Column { get; }

        public MyExcelColumn(ExcelColumn column)
        {
            Column = column;
        }

        public int ColumnWidth
        {
            // Width is stored in 1/256 of a character; the read takes the padding off and rounds
            // half away from zero, so a stored 2742 (10*256+182) reads back as 10.
            get { return Convert.ToInt32(Math.Round((float)(Column.Width - ExtraWidth) / 256, MidpointRounding.AwayFromZero)); }
            set
            {
                // Adds a fixed padding to whole characters, so 10 becomes 2742.
                Column.Width = value * 256 + ExtraWidth;
            }
        }
    }
}
