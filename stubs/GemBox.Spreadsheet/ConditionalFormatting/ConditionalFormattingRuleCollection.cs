// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet.ConditionalFormatting
{
    public enum ContainValueOperator
    {
        Between,
        NotBetween,
        Equal,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanOrEqual,
        LessThanOrEqual
    }

    /// <summary>
    /// The conditional formats of one worksheet, saved with the file as real conditional formats
    /// </summary>
    public class ConditionalFormattingRuleCollection
    {
        private readonly IXLWorksheet _sheet;

        internal ConditionalFormattingRuleCollection(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>
        /// Cells whose value compares with value as the operator says. Text is compared as text;
        /// Between and NotBetween, given one value, take it as both bounds.
        /// </summary>
        public ContainValueCondition AddContainValue(string range, ContainValueOperator valueOperator, object value)
        {
            var format = _sheet.Range(range).AddConditionalFormat();
            var text = value as string;
            var operand = text != null ? "\"" + text.Replace("\"", "\"\"") + "\"" : Convert.ToString(value, CultureInfo.InvariantCulture);

            IXLStyle style;
            switch (valueOperator)
            {
                case ContainValueOperator.Between: style = format.WhenBetween(operand, operand); break;
                case ContainValueOperator.NotBetween: style = format.WhenNotBetween(operand, operand); break;
                case ContainValueOperator.Equal: style = format.WhenEquals(operand); break;
                case ContainValueOperator.NotEqual: style = format.WhenNotEquals(operand); break;
                case ContainValueOperator.GreaterThan: style = format.WhenGreaterThan(operand); break;
                case ContainValueOperator.LessThan: style = format.WhenLessThan(operand); break;
                case ContainValueOperator.GreaterThanOrEqual: style = format.WhenEqualOrGreaterThan(operand); break;
                default: style = format.WhenEqualOrLessThan(operand); break;
            }
            return new ContainValueCondition(format, new CellStyle(style, _sheet.Workbook));
        }

        /// <summary>
        /// Cells for which the formula, written for the range's first cell, is true
        /// </summary>
        public FormulaCondition AddFormula(string range, string formula)
        {
            var format = _sheet.Range(range).AddConditionalFormat();
            var style = format.WhenIsTrue(formula.StartsWith("=") ? formula.Substring(1) : formula);
            return new FormulaCondition(format, new CellStyle(style, _sheet.Workbook));
        }
    }
}
