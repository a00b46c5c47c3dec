/*
 * Report layout enums; each defaults to its zero member, Vertical, Left, Top or Portrait.
 */
namespace etier.report
{
    public enum Direction { Vertical, Horizontal }

    /// <summary>
    /// Values match System.Windows.Forms.HorizontalAlignment, so (int)Center is 2, not 1.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 2,
        Right = 1
    }

    public enum VerticalAlignment
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }

    public enum PageOrientation
    {
        Portrait = 0,
        Landscape = 1
    }
}
