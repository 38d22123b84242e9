// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;

namespace GemBox.Spreadsheet
{
    public class ExcelFont
    {
        private const int BoldWeight = 700;
        private const int NormalWeight = 400;

        private readonly CellStyle _style;

        internal ExcelFont(CellStyle style)
        {
            _style = style;
        }

        public string Name
        {
            get { return _style.Read.Font.FontName; }
            set { _style.Write.Font.FontName = value; }
        }

        /// <summary>
        /// In twentieths of a point
        /// </summary>
        public int Size
        {
            get { return (int)Math.Round(_style.Read.Font.FontSize * 20); }
            set { _style.Write.Font.FontSize = value / 20.0; }
        }

        public bool Italic
        {
            get { return _style.Read.Font.Italic; }
            set { _style.Write.Font.Italic = value; }
        }

        /// <summary>
        /// 700 is bold and 400 normal; the file keeps only whether the font is bold.
        /// </summary>
        public int Weight
        {
            get { return _style.Read.Font.Bold ? BoldWeight : NormalWeight; }
            set { _style.Write.Font.Bold = value >= BoldWeight; }
        }

        public bool Strikeout
        {
            get { return _style.Read.Font.Strikethrough; }
            set { _style.Write.Font.Strikethrough = value; }
        }

        public SpreadsheetColor Color
        {
            get { return _style.ToColor(_style.Read.Font.FontColor); }
            set { _style.Write.Font.FontColor = CellStyle.ToXLColor(value); }
        }
    }
}
