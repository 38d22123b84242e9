// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using ClosedXML.Excel;

namespace GemBox.Spreadsheet.ConditionalFormatting
{
    public abstract class FormattingCondition
    {
        internal FormattingCondition(IXLConditionalFormat format, CellStyle style)
        {
            Rule = new ConditionalFormattingRule(format);
            Style = style;
        }

        /// <summary>
        /// The font and fill applied where the condition holds
        /// </summary>
        public CellStyle Style { get; }

        public ConditionalFormattingRule Rule { get; }
    }

    public class ContainValueCondition : FormattingCondition
    {
        internal ContainValueCondition(IXLConditionalFormat format, CellStyle style) : base(format, style)
        {
        }
    }

    public class FormulaCondition : FormattingCondition
    {
        internal FormulaCondition(IXLConditionalFormat format, CellStyle style) : base(format, style)
        {
        }
    }

    public class ConditionalFormattingRule
    {
        private readonly IXLConditionalFormat _format;

        internal ConditionalFormattingRule(IXLConditionalFormat format)
        {
            _format = format;
        }

        /// <summary>
        /// Whether the formats after this one are skipped where it holds
        /// </summary>
        public bool StopIfTrue
        {
            get { return _format.StopIfTrue; }
            set { _format.SetStopIfTrue(value); }
        }
    }
}
