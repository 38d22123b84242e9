/*
 * Wraps a GemBox contain-value conditional-formatting rule so callers can read and change the
 * font, fill and stop-if-true setting of its style. The font and interior wrappers are built on
 * first read and cached in fields.
 */
using GemBox.Spreadsheet;
using GemBox.Spreadsheet.ConditionalFormatting;
using System.Runtime.InteropServices;

namespace CalneLix.Spreadsheet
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

        /// <summary>
        /// Gives code in this assembly the wrapped GemBox condition itself.
        /// </summary>
        internal ContainValueCondition GetContainValueCondition()
        {
            return Condition;
        }

        public MyExcelFont Font
        {
            // Creates the wrapper over the style's font on first read and returns that same
            // instance on later reads.
            get => _font ?? (_font = new MyExcelFont(Condition.Style.Font));

            set => Condition.Style.Font = value.GetFont();
        }

        public MyExcelInterior Interior
        {
            get => _interior ?? (_interior = new MyExcelInterior(Condition.Style.FillPattern, true));

            set => Condition.Style.FillPattern = value.GetExcelFillPattern();
        }

        public bool StopIfTrue
        {
            // Passes straight through to the rule, so when this condition matches, Excel skips
            // lower-priority rules for that cell.
            get => Condition.Rule.StopIfTrue;

            set => Condition.Rule.StopIfTrue = value;
        }
    }
}
