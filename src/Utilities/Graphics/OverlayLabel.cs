/*
 * Holds bindable data for a text label drawn over a graphic: its text, width, start position, font
 * size and brush. Each setter stores the value and then raises a change notification through
 * NotifyBase, so any bound view picks up the new value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WinFi.Shared.MVVM;

public sealed class OverlayLabel:NotifyBase
{
    string text;
    double width;
    double startX;
    double startY;
    double fontSize;
    Brush foreground;
    public OverlayLabel()
    {

    }
    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            // The notification fires on every assignment, even one that repeats the current value;
            // the other setters behave the same way.
            text=value;
            OnPropertyChanged(nameof(Text));
        }
    }
    public double Width
    {
        get
        {
            return width;
        }
        set
        {
            width=value;
            OnPropertyChanged(nameof(Width));
        }
    }
    public double StartX
    {
        get
        {
            return startX;
        }
        set
        {
            startX=value;
            OnPropertyChanged(nameof(StartX));
        }
    }
    public double StartY
    {
        get
        {
            return startY;
        }
        set
        {
            startY=value;
            OnPropertyChanged(nameof(StartY));
        }
    }
    public double FontSize
    {
        get
        {
            return fontSize;
        }
        set
        {
            fontSize=value;
            OnPropertyChanged(nameof(FontSize));
        }
    }
    public Brush Foreground
    {
        get
        {
            return foreground;
        }
        set
        {
            foreground=value;
            OnPropertyChanged(nameof(Foreground));
        }
    }
}
