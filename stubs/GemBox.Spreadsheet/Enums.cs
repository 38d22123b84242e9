// Stand-in for GemBox.Spreadsheet, which no registry serves: the members this project calls,
// doing the work through ClosedXML. Indexes are 0-based.
using System;

namespace GemBox.Spreadsheet
{
    // The names match ClosedXML's, which is how the two are converted.
    public enum HorizontalAlignmentStyle { General, Left, Center, Right }

    public enum VerticalAlignmentStyle { Top, Center, Bottom }

    public enum LineStyle { None, Hair, Thin, Medium, Thick }

    public enum FillPatternStyle { None, Solid }

    [Flags]
    public enum MultipleBorders
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        Horizontal = 16,
        Vertical = 32,
        Outside = Top | Bottom | Left | Right,
        Inside = Horizontal | Vertical
    }

    public enum PanesState { Frozen }

    public enum PanePosition { BottomLeft, BottomRight }

    public enum LengthUnit { Twip, Pixel, Inch, Centimeter }

    public enum CsvType { SemicolonDelimited }
}
