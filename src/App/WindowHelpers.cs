using System;
using System.Drawing;
using System.Windows;

/// <summary>Border of a maximised window with its own chrome, so that its content is not cut at the screen's edges.</summary>
public static class BorderMetrics
{
    public static Thickness ResizeBorder()
    {
        return SystemParameters.WindowResizeBorderThickness;
    }
}

/// <summary>The program's icon for the notification area.</summary>
public static class IconLoader
{
    public static Icon AppIcon()
    {
        return Icon.ExtractAssociatedIcon(Environment.ProcessPath) ?? SystemIcons.Application;
    }
}

/// <summary>The screen's metrics as the window layout reads them.</summary>
public static class DisplayHelper
{
    /// <summary>The primary screen's work area (device-independent units), read again on each call.</summary>
    public static Rect WorkArea()
    {
        return SystemParameters.WorkArea;
    }
}
