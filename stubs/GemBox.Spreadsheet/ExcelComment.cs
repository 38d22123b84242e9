// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// The comment of one cell; it is created when its text is first set.
    /// </summary>
    public class ExcelComment
    {
        private readonly IXLCell _cell;

        internal ExcelComment(IXLCell cell)
        {
            _cell = cell;
        }

        public string Text
        {
            get { return _cell.HasComment ? _cell.GetComment().Text : null; }
            set { CellComment.ClearText().AddText(value); }
        }

        public bool IsVisible
        {
            get { return _cell.HasComment && _cell.GetComment().Visible; }
            set { CellComment.Visible = value; }
        }

        private IXLComment CellComment
        {
            get { return _cell.HasComment ? _cell.GetComment() : _cell.CreateComment(); }
        }
    }
}
