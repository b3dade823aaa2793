using System.Diagnostics;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// A text of a graph and the point it is drawn at.
/// </summary>
public sealed class TextPlacement
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Point anchor;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Point offset;

    public FormattedText Text { get; set; }

    public Point GetAnchor()
    {
        return anchor;
    }

    public void SetAnchor(Point value)
    {
        anchor = value;
    }

    public void SetOffset(Point value)
    {
        offset = value;
    }
}
