// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Frozen columns and rows. ClosedXML itself starts the scrolling pane at the first cell after
    /// the frozen ones and picks the active pane, so topLeftCell and activePanePosition are not
    /// written to the file.
    /// </summary>
    public class WorksheetPanes
    {
        public WorksheetPanes(PanesState state, int columnSplit, int rowSplit, string topLeftCell, PanePosition activePanePosition)
        {
            ColumnSplit = columnSplit;
            RowSplit = rowSplit;
        }

        internal int ColumnSplit { get; }

        internal int RowSplit { get; }
    }
}
