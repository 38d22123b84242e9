/*
 * Presents a GemBox font through int and bool properties. Every property except Shadow reads and
 * writes the wrapped font object directly, and GetFont hands that same object to MyExcelRange when
 * one range's font is assigned to another.
 */
using System;
using System.Runtime.InteropServices;

using GemBox.Spreadsheet;

namespace CalneLix.Spreadsheet
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyExcelFont"), Guid("1BF74538-002E-47A5-97FA-075ECEAF30B3"), ComVisible(false)]
    public class MyExcelFont
    {
        private ExcelFont Font { get; }

        public MyExcelFont(ExcelFont font)
        {
            Font = font;
        }
        
        internal ExcelFont GetFont()
        {
            return Font;
        }

        public string Name
        {
            get { return Font.Name; }
            set
            {
                Font.Name = value;
            }
        }

        public int Size
        {
            // The stored size is 20 times the public one. Reading divides by 20 and rounds half
            // away from zero, so a stored 230 reads as 12.
            get { return Convert.ToInt32(Math.Round((float)Font.Size / 20, MidpointRounding.AwayFromZero)); }
            set
            {
                Font.Size = value * 20;
            }
        }

        public bool Italic
        {
            get { return Font.Italic; }
            set
            {
                Font.Italic = value;
            }
        }

        public bool Bold
        {
            // Only weight 700 reads as bold, so a weight such as 600 reads false; setting false
            // writes 400.
            get { return Font.Weight == 700; }
            set
            {
                Font.Weight = value ? 700 : 400;
            }
        }

        public bool Strikeout
        {
            get { return Font.Strikeout; }
            set
            {
                Font.Strikeout = value;
            }
        }

        /// <summary>
        /// Kept on this wrapper alone and never passed to the font.
        /// </summary>
        public bool Shadow { get; set; }

        public int Color
        {
            get { return Font.Color.ToArgb(); }
            set
            {
                Font.Color = SpreadsheetColor.FromArgb(value);
            }
        }

        public int ColorIndex
        {
            // Throws IndexOutOfRangeException when the font color, for example one set through
            // Color, matches no entry in the table.
            get { return MyExcelConstants.ConvertColorIndex_GemBoxToExcel(Font.Color); }
            set
            {
                Font.Color = MyExcelConstants.ConvertColorIndex_ExcelToGemBox(value);
            }
        }
    }
}
