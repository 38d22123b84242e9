/*
 * Translates between the integer codes callers pass or receive and GemBox Spreadsheet's enums and
 * colors, covering horizontal and vertical alignment, color indexes, border line styles and
 * conditional-format value operators. Each pair of methods works in both directions. The enum
 * conversions go through a private enum whose members carry the integer codes, so a code is cast
 * to that enum and matched in a switch. Color indexes go through a fixed lookup table instead.
 * Anything left unmatched, in either direction, ends in an exception rather than a default value.
 * MyExcelRange and MyExcelFont call these methods from their property getters, setters and border
 * methods.
 */
using System;
using System.Runtime.InteropServices;
using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyExcelConstants"), Guid("8F180E2B-5C4B-4410-ADEA-6790B6AA295B"), ComVisible(false)]
    internal class MyExcelConstants
    {
        /// <summary>
        /// Casting any int to this enum succeeds, so an unknown code is caught only when it falls
        /// out of the switch below.
        /// </summary>
        private enum HorizontalAlignmentStyle
        {
            XlLeft = -4131,
            XlCenter = -4108,
            XlRight = -4152,
        }

        /// <summary>
        /// Maps a caller code to a GemBox alignment, for example -4108 to Center; any other int,
        /// such as 0, throws ArgumentOutOfRangeException.
        /// </summary>
        internal static GemBox.Spreadsheet.HorizontalAlignmentStyle ConvertHorizontalAlignment_ExcelToGemBox(int style)
        {
            switch ((HorizontalAlignmentStyle)style)
            {
                case HorizontalAlignmentStyle.XlLeft: return GemBox.Spreadsheet.HorizontalAlignmentStyle.Left;
                case HorizontalAlignmentStyle.XlCenter: return GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
                case HorizontalAlignmentStyle.XlRight: return GemBox.Spreadsheet.HorizontalAlignmentStyle.Right;
            }
            // The rejected int is passed as the exception's actual value, so the caller can see
            // which code was refused.
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// Reverses the method above. A GemBox alignment other than Left, Center or Right throws,
        /// so a getter reading such a range fails instead of returning a code.
        /// </summary>
        internal static int ConvertHorizontalAlignment_GemBoxToExcel(GemBox.Spreadsheet.HorizontalAlignmentStyle style)
        {
            switch (style)
            {
                case GemBox.Spreadsheet.HorizontalAlignmentStyle.Left: return (int)HorizontalAlignmentStyle.XlLeft;
                case GemBox.Spreadsheet.HorizontalAlignmentStyle.Center: return (int)HorizontalAlignmentStyle.XlCenter;
                case GemBox.Spreadsheet.HorizontalAlignmentStyle.Right: return (int)HorizontalAlignmentStyle.XlRight;
            }
            // The GemBox enum value itself becomes the exception's actual value, so its name shows
            // in the message.
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// XlCenter has the same value, -4108, as the horizontal XlCenter, so one code means center
        /// on either axis.
        /// </summary>
        private enum VerticalAlignmentStyle
        {
            XlBottom = -4107,
            XlCenter = -4108,
            XlTop = -4160,
        }

        /// <summary>
        /// Follows the horizontal pattern: -4160 gives Top, -4107 gives Bottom, and any other code
        /// throws.
        /// </summary>
        internal static GemBox.Spreadsheet.VerticalAlignmentStyle ConvertVerticalAlignment_ExcelToGemBox(int style)
        {
            switch ((VerticalAlignmentStyle)style)
            {
                case VerticalAlignmentStyle.XlTop: return GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
                case VerticalAlignmentStyle.XlCenter: return GemBox.Spreadsheet.VerticalAlignmentStyle.Center;
                case VerticalAlignmentStyle.XlBottom: return GemBox.Spreadsheet.VerticalAlignmentStyle.Bottom;
            }
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// Only Top, Center and Bottom have codes; any other GemBox vertical alignment throws.
        /// </summary>
        internal static int ConvertVerticalAlignment_GemBoxToExcel(GemBox.Spreadsheet.VerticalAlignmentStyle style)
        {
            switch (style)
            {
                case GemBox.Spreadsheet.VerticalAlignmentStyle.Top: return (int)VerticalAlignmentStyle.XlTop;
                case GemBox.Spreadsheet.VerticalAlignmentStyle.Center: return (int)VerticalAlignmentStyle.XlCenter;
                case GemBox.Spreadsheet.VerticalAlignmentStyle.Bottom: return (int)VerticalAlignmentStyle.XlBottom;
            }
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// Holds 56 colors addressed by a 1-based index, so entry i sits at ColorIndexTable[i - 1].
        /// Several colors occur more than once; for example, entry 25 repeats entry 11.
        /// </summary>
        private static readonly SpreadsheetColor[] ColorIndexTable = {
            SpreadsheetColor.FromArgb(0, 0, 0), SpreadsheetColor.FromArgb(255, 255, 255),
            SpreadsheetColor.FromArgb(255, 0, 0), SpreadsheetColor.FromArgb(0, 255, 0),
            SpreadsheetColor.FromArgb(0, 0, 255), SpreadsheetColor.FromArgb(255, 255, 0),
            SpreadsheetColor.FromArgb(255, 0, 255), SpreadsheetColor.FromArgb(0, 255, 255),
            SpreadsheetColor.FromArgb(128, 0, 0), SpreadsheetColor.FromArgb(0, 128, 0),
            SpreadsheetColor.FromArgb(0, 0, 128), SpreadsheetColor.FromArgb(128, 128, 0),
            SpreadsheetColor.FromArgb(128, 0, 128), SpreadsheetColor.FromArgb(0, 128, 128),
            SpreadsheetColor.FromArgb(192, 192, 192), SpreadsheetColor.FromArgb(128, 128, 128),
            SpreadsheetColor.FromArgb(153, 153, 255), SpreadsheetColor.FromArgb(153, 51, 102),
            SpreadsheetColor.FromArgb(255, 255, 204), SpreadsheetColor.FromArgb(204, 255, 255),
            SpreadsheetColor.FromArgb(102, 0, 102), SpreadsheetColor.FromArgb(255, 128, 128),
            SpreadsheetColor.FromArgb(0, 102, 204), SpreadsheetColor.FromArgb(204, 204, 255),
            SpreadsheetColor.FromArgb(0, 0, 128), SpreadsheetColor.FromArgb(255, 0, 255),
            SpreadsheetColor.FromArgb(255, 255, 0), SpreadsheetColor.FromArgb(0, 255, 255),
            SpreadsheetColor.FromArgb(128, 0, 128), SpreadsheetColor.FromArgb(128, 0, 0),
            SpreadsheetColor.FromArgb(0, 128, 128), SpreadsheetColor.FromArgb(0, 0, 255),
            SpreadsheetColor.FromArgb(0, 204, 255), SpreadsheetColor.FromArgb(204, 255, 255),
            SpreadsheetColor.FromArgb(204, 255, 204), SpreadsheetColor.FromArgb(255, 255, 153),
            SpreadsheetColor.FromArgb(153, 204, 255), SpreadsheetColor.FromArgb(255, 153, 204),
            SpreadsheetColor.FromArgb(204, 153, 255), SpreadsheetColor.FromArgb(255, 204, 153),
            SpreadsheetColor.FromArgb(51, 102, 255), SpreadsheetColor.FromArgb(51, 204, 204),
            SpreadsheetColor.FromArgb(153, 204, 0), SpreadsheetColor.FromArgb(255, 204, 0),
            SpreadsheetColor.FromArgb(255, 153, 0), SpreadsheetColor.FromArgb(255, 102, 0),
            SpreadsheetColor.FromArgb(102, 102, 153), SpreadsheetColor.FromArgb(150, 150, 150),
            SpreadsheetColor.FromArgb(0, 51, 102), SpreadsheetColor.FromArgb(51, 153, 102),
            SpreadsheetColor.FromArgb(0, 51, 0), SpreadsheetColor.FromArgb(51, 51, 0),
            SpreadsheetColor.FromArgb(153, 51, 0), SpreadsheetColor.FromArgb(153, 51, 102),
            SpreadsheetColor.FromArgb(51, 51, 153), SpreadsheetColor.FromArgb(51, 51, 51)
        };

        /// <summary>
        /// Accepts 1 through 56, matching the table length. Index 1 returns ColorIndexTable[0],
        /// while 0 or 57 throws ArgumentOutOfRangeException before the array is touched.
        /// </summary>
        internal static SpreadsheetColor ConvertColorIndex_ExcelToGemBox(int index)
        {
            if (index < 1 || index > 56)
                throw new ArgumentOutOfRangeException("index", index, null);
            return ColorIndexTable[index - 1];
        }

        /// <summary>
        /// Scans the table in order and returns the first match plus one, so a color found at
        /// entries 11 and 25 yields 11. A color found in no entry throws IndexOutOfRangeException,
        /// so asking for the index of an arbitrary ARGB color fails.
        /// </summary>
        internal static int ConvertColorIndex_GemBoxToExcel(SpreadsheetColor color)
        {
            for (var i = 0; i < ColorIndexTable.Length; i++)
            {
                if (color.Equals(ColorIndexTable[i]))
                {
                    return i + 1;
                }
            }
            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Positive and negative codes are mixed here. As with the alignment enums, an unlisted int
        /// such as 3 still casts and then falls out of the switch.
        /// </summary>
        private enum LineStyle
        {
            XlNone = -4142,
            XlHairline = 1,
            XlMedium = -4138,
            XlThick = 4,
            XlThin = 2,
        }

        /// <summary>
        /// Code 1 maps to Hair, 2 to Thin and 4 to Thick; any code not listed in the enum throws.
        /// </summary>
        internal static GemBox.Spreadsheet.LineStyle ConvertLineStyle_ExcelToGemBox(int style)
        {
            switch ((LineStyle)style)
            {
                case LineStyle.XlNone: return GemBox.Spreadsheet.LineStyle.None;
                case LineStyle.XlHairline: return GemBox.Spreadsheet.LineStyle.Hair;
                case LineStyle.XlMedium: return GemBox.Spreadsheet.LineStyle.Medium;
                case LineStyle.XlThick: return GemBox.Spreadsheet.LineStyle.Thick;
                case LineStyle.XlThin: return GemBox.Spreadsheet.LineStyle.Thin;
            }
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// Only None, Hair, Medium, Thick and Thin have codes; any other GemBox line style throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static int ConvertLineStyle_GemBoxToExcel(GemBox.Spreadsheet.LineStyle style)
        {
            switch (style)
            {
                case GemBox.Spreadsheet.LineStyle.None: return (int)LineStyle.XlNone;
                case GemBox.Spreadsheet.LineStyle.Hair: return (int)LineStyle.XlHairline;
                case GemBox.Spreadsheet.LineStyle.Medium: return (int)LineStyle.XlMedium;
                case GemBox.Spreadsheet.LineStyle.Thick: return (int)LineStyle.XlThick;
                case GemBox.Spreadsheet.LineStyle.Thin: return (int)LineStyle.XlThin;
            }
            throw new ArgumentOutOfRangeException("style", style, null);
        }

        /// <summary>
        /// This enum is internal rather than private and has no converter in this class, so other
        /// code in the assembly can name these two codes directly.
        /// </summary>
        internal enum PatternStyle
        {
            XlNone = -4142,
            XlSolid = 1,
        }

        /// <summary>
        /// Codes run from 1 through 8 in order, so any int outside that range casts but matches no
        /// case.
        /// </summary>
        private enum ContainValueOperator
        {
            XlBetween = 1,
            XlNotBetween = 2,
            XlEqual = 3,
            XlNotEqual = 4,
            XlGreater = 5,
            XlLess = 6,
            XlGreaterEqual = 7,
            XlLessEqual = 8,
        }

        /// <summary>
        /// Maps each code to the GemBox operator of the same meaning, for example 5 to GreaterThan
        /// and 8 to LessThanOrEqual; 0 or 9 throws.
        /// </summary>
        internal static GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator ConvertContainValueOperator_ExcelToGemBox(int valueOperator)
        {
            switch ((ContainValueOperator)valueOperator)
            {
                case ContainValueOperator.XlBetween: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.Between;
                case ContainValueOperator.XlNotBetween: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.NotBetween;
                case ContainValueOperator.XlEqual: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.Equal;
                case ContainValueOperator.XlNotEqual: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.NotEqual;
                case ContainValueOperator.XlGreater: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.GreaterThan;
                case ContainValueOperator.XlLess: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.LessThan;
                case ContainValueOperator.XlGreaterEqual: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.GreaterThanOrEqual;
                case ContainValueOperator.XlLessEqual: return GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.LessThanOrEqual;
            }
            throw new ArgumentOutOfRangeException("valueOperator", valueOperator, null);
        }

        /// <summary>
        /// Inverts the method above over the same eight operators; any other GemBox
        /// ContainValueOperator value throws.
        /// </summary>
        internal static int ConvertContainValueOperator_GemBoxToExcel(GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator valueOperator)
        {
            switch (valueOperator)
            {
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.Between: return (int)ContainValueOperator.XlBetween;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.NotBetween: return (int)ContainValueOperator.XlNotBetween;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.Equal: return (int)ContainValueOperator.XlEqual;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.NotEqual: return (int)ContainValueOperator.XlNotEqual;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.GreaterThan: return (int)ContainValueOperator.XlGreater;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.LessThan: return (int)ContainValueOperator.XlLess;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.GreaterThanOrEqual: return (int)ContainValueOperator.XlGreaterEqual;
                case GemBox.Spreadsheet.ConditionalFormatting.ContainValueOperator.LessThanOrEqual: return (int)ContainValueOperator.XlLessEqual;
            }
            throw new ArgumentOutOfRangeException("valueOperator", valueOperator, null);
        }
    }
}
