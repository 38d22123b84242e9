// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public class ExcelPictureCollection
    {
        private readonly IXLWorksheet _sheet;

        internal ExcelPictureCollection(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>
        /// Places the image file so that it spans from startCell to endCell
        /// </summary>
        public void Add(string fileName, string startCell, string endCell)
        {
            _sheet.AddPicture(fileName).MoveTo(_sheet.Cell(startCell), _sheet.Cell(endCell));
        }
    }
}
