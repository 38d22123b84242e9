// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
namespace GemBox.Spreadsheet
{
    /// <summary>
    /// An ARGB colour; two colours are equal when their ARGB values are.
    /// </summary>
    public struct SpreadsheetColor
    {
        private readonly int _argb;

        private SpreadsheetColor(int argb)
        {
            _argb = argb;
        }

        public static SpreadsheetColor FromArgb(int argb)
        {
            return new SpreadsheetColor(argb);
        }

        /// <summary>
        /// An opaque colour from its red, green and blue parts
        /// </summary>
        public static SpreadsheetColor FromArgb(int red, int green, int blue)
        {
            return new SpreadsheetColor(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);
        }

        public int ToArgb()
        {
            return _argb;
        }
    }
}
