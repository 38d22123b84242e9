/*
 * Wraps a GemBox FormulaCondition, built when a conditional format is added by expression, and
 * exposes its style and rule. Font and Interior wrappers are made lazily from the condition's
 * style and cached in the two fields; their setters take the underlying GemBox object from the
 * wrapper passed in. The interior uses conditional-formatting mode, so a foreground colour set
 * through it is copied into the background. GetFormulaCondition hands the wrapped object back to
 * code inside this assembly.
 */
using System;
using System.Runtime.InteropServices;
using GemBox.Spreadsheet.ConditionalFormatting;

namespace CalneLix.Spreadsheet.ConditionalConditions
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyFormulaCondition")]
    [Guid("3EB7865F-2CD1-4214-9440-29F2F8FD2855")]
    [ComVisible(false)]
    public class MyFormulaCondition
    {
        private MyExcelFont _font;
        private MyExcelInterior _interior;

        private FormulaCondition Condition { get; }

        public MyFormulaCondition(FormulaCondition condition)
        {
            Condition = condition;
        }

        internal FormulaCondition GetFormulaCondition()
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
