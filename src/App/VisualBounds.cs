using System.Windows;
using Spectrum.Views;

/// <summary>The area against which ElementVisibility tests whether an element is on screen: the whole screen area of all monitors (device pixels).</summary>
public static class DockPanel_Cartographer
{
    public static Rect Canvas
    {
        get
        {
            double scale = MainWindow2.GetCurrent().DpiScale;
            return new Rect(SystemParameters.VirtualScreenLeft * scale, SystemParameters.VirtualScreenTop * scale, SystemParameters.VirtualScreenWidth * scale, SystemParameters.VirtualScreenHeight * scale);
        }
    }
}

public static class VisualBoundsExtensions
{
    /// <summary>The element's bounds on the screen (device pixels).</summary>
    public static Rect VisualBounds(this UIElement element)
    {
        return new Rect(element.PointToScreen(new Point(0d, 0d)), element.PointToScreen(new Point(element.RenderSize.Width, element.RenderSize.Height)));
    }

    /// <summary>An area given in screen coordinates (device pixels) is its own bounds.</summary>
    public static Rect VisualBounds(this Rect area) => area;
}
