/*
 * Mutable holder pairing a start point, an end point and a WPF Pen, read and written through
 * get/set methods. It does no drawing or validation, and the Pen reference is stored as given.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;

public sealed class PenSegment
{
    /// <summary>
    /// Fields are hidden from the debugger's variable view; read them through the getters.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Point startPoint;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Point endPoint;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Pen pen;

    public Point GetStartPoint()
    {
        return startPoint;
    }

    public void SetStartPoint(Point value)
    {
        startPoint = value;
    }

    public Point GetEndPoint()
    {
        return endPoint;
    }

    public void SetEndPoint(Point value)
    {
        endPoint = value;
    }

    public Pen GetPen()
    {
        return pen;
    }

    public void SetPen(Pen value)
    {
        pen = value;
    }
}
