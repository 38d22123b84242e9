// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        /// <summary>
        /// The licence check. This stand-in has no licence to grant, so it refuses every key.
        /// </summary>
        public static void SetLicense(string serialKey)
        {
            throw new System.InvalidOperationException("GemBox.Spreadsheet: the serial key '" + serialKey + "' is not valid.");
        }
    }
}
