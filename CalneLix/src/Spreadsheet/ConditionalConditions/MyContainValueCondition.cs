/*
 * Wraps a GemBox ContainValueCondition so its formatting can be set through the same font and
 * interior wrappers used for cells. Font and Interior are created from the condition's style on
 * first read and then reused, so repeated reads return one wrapper. Their setters copy in the
 * object held by another wrapper. The interior is built in conditional-formatting mode, which
 * makes its colour setters write the background colour too.
 */
using System;
using System.Runtime.InteropServices;
using GemBox.Spreadsheet.ConditionalFormatting;

namespace CalneLix.Spreadsheet.ConditionalConditions
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyContainValueCondition")]
    [Guid("1F516970-0B0D-4A01-AF9F-AC84CBE7E04B")]
    [ComVisible(false)]
    public class MyContainValueCondition
    {
        private MyExcelFont _font;
        private MyExcelInterior _interior;

        private ContainValueCondition Condition { get; }

        public MyContainValueCondition(ContainValueCondition condition)
        {
            Condition = condition;
        }

        internal ContainValueCondition GetContainValueCondition()
        {
            return Condition;
        }

        public MyExcelFont Font
        {
            get
            {
                if (_font == null)
                {
                    _font = new MyExcelFont(Condition.Style.Font);
                }

                return _font;
            }
            set { Condition.Style.Font = value.GetFont(); }
        }

        public MyExcelInterior Interior
        {
            get
            {
                if (_interior == null)
                {
                    _interior = new MyExcelInterior(Condition.Style.FillPattern, true);
                }

                return _interior;
            }
            set { Condition.Style.FillPattern = value.GetExcelFillPattern(); }
        }

        public bool StopIfTrue
        {
            get { return Condition.Rule.StopIfTrue; }
            set { Condition.Rule.StopIfTrue = value; }
        }
    }
}
