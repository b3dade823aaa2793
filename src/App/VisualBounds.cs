using System.Windows;

/// <summary>The area against which ElementVisibility tests whether an element is on screen: the main window.</summary>
public static class DockPanel_Cartographer
{
    public static UIElement Canvas => Application.Current.MainWindow;
}

public static class VisualBoundsExtensions
{
    /// <summary>The element's bounds on the screen (device pixels).</summary>
    public static Rect VisualBounds(this UIElement element)
    {
        return new Rect(element.PointToScreen(new Point(0d, 0d)), element.PointToScreen(new Point(element.RenderSize.Width, element.RenderSize.Height)));
    }
}
