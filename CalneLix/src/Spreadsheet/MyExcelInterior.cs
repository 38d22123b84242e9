/*
 * Presents a GemBox fill pattern through integer properties in Excel's style: pattern style, ARGB
 * colours and Excel colour indexes converted by MyExcelConstants. Color and ColorIndex act on the
 * foreground, PatternColor and PatternColorIndex on the background. Every colour setter also
 * switches the fill to solid, so assigning a colour alone makes the fill visible. A flag given at
 * construction marks interiors used by conditional formats; for those, the foreground setters copy
 * the colour into the background as well.
 */
using System;
using System.Runtime.InteropServices;
using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("CalneLix.MyExcelInterior")]
    [Guid("E731D8C7-ADB7-458D-AC2D-7AB868342EF3")]
    [ComVisible(false)]
    public class MyExcelInterior
    {
        private ExcelFillPattern FillPattern { get; }

        /// <summary>
        /// Fixed by the constructor; true only when passed explicitly, as the conditional-format
        /// wrappers do.
        /// </summary>
        private bool IsConditionFormattingInterior { get; }

        public MyExcelInterior(ExcelFillPattern pattern, bool isConditionFormattingInterior = false)
        {
            FillPattern = pattern;

            IsConditionFormattingInterior = isConditionFormattingInterior;
        }

        internal ExcelFillPattern GetExcelFillPattern()
        {
            return FillPattern;
        }

        /// <summary>
        /// Only the none and solid styles are accepted; any other value throws. The getter reads the
        /// fill itself, so it also shows the solid style that the colour setters apply.
        /// </summary>
        public int Pattern
        {
            get { return (int)(FillPattern.PatternStyle == FillPatternStyle.Solid ? MyExcelConstants.PatternStyle.XlSolid : MyExcelConstants.PatternStyle.XlNone); }
            set
            {
                switch ((MyExcelConstants.PatternStyle)value)
                {
                    case MyExcelConstants.PatternStyle.XlNone:
                        FillPattern.PatternStyle = FillPatternStyle.None;
                        break;
                    case MyExcelConstants.PatternStyle.XlSolid:
                        FillPattern.PatternStyle = FillPatternStyle.Solid;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(Pattern), value, null);
                }
            }
        }

        public int Color
        {
            // Returns the foreground as an ARGB integer with alpha in the top byte, so an opaque
            // colour comes back negative.
            get { return FillPattern.PatternForegroundColor.ToArgb(); }
            set
            {
                FillPattern.PatternForegroundColor = SpreadsheetColor.FromArgb(value);
                FillPattern.PatternStyle = FillPatternStyle.Solid;

                // Conditional-format fills get the same colour in both slots, so foreground and
                // background always agree after this setter.
                if (IsConditionFormattingInterior)
                {
                    FillPattern.PatternBackgroundColor = SpreadsheetColor.FromArgb(value);
                }
            }
        }

        public int ColorIndex
        {
            // The index comes from MyExcelConstants' mapping of the foreground colour, and the
            // setter maps back the same way.
            get { return MyExcelConstants.ConvertColorIndex_GemBoxToExcel(FillPattern.PatternForegroundColor); }
            set
            {
                FillPattern.PatternForegroundColor = MyExcelConstants.ConvertColorIndex_ExcelToGemBox(value);
                FillPattern.PatternStyle = FillPatternStyle.Solid;

                if (IsConditionFormattingInterior)
                {
                    FillPattern.PatternBackgroundColor = MyExcelConstants.ConvertColorIndex_ExcelToGemBox(value);
                }
            }
        }

        public int PatternColor
        {
            get { return FillPattern.PatternBackgroundColor.ToArgb(); }
            // Changes only the background colour; the conditional-format flag plays no part here,
            // so the foreground is left as it was.
            set
            {
                FillPattern.PatternBackgroundColor = SpreadsheetColor.FromArgb(value);
                FillPattern.PatternStyle = FillPatternStyle.Solid;
            }
        }

        public int PatternColorIndex
        {
            get { return MyExcelConstants.ConvertColorIndex_GemBoxToExcel(FillPattern.PatternBackgroundColor); }
            set
            {
                FillPattern.PatternBackgroundColor = MyExcelConstants.ConvertColorIndex_ExcelToGemBox(value);
                FillPattern.PatternStyle = FillPatternStyle.Solid;
            }
        }
    }
}
