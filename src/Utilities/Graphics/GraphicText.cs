/*
 * Holds bindable text, width, X1/Y1 position, font size and foreground brush values.
 */
using System.Windows.Media;
using WinFi.Shared.MVVM;

public sealed class CanvasLabel : NotifyBase
{
    string _Text;

    public string Text
    {
        get { return _Text; }
        // These setters raise a change notification on every assignment, even when the value is
        // unchanged, so assigning the same value again still notifies listeners.
        set { _Text = value; OnPropertyChanged(); }
    }

    double _Width;

    public double Width
    {
        get { return _Width; }
        set { _Width = value; OnPropertyChanged(); }
    }

    double _X1;

    public double X1
    {
        get { return _X1; }
        set { _X1 = value; OnPropertyChanged(); }
    }

    double _Y1;

    public double Y1
    {
        get { return _Y1; }
        set { _Y1 = value; OnPropertyChanged(); }
    }

    double _FontSize;

    public double FontSize
    {
        get { return _FontSize; }
        set { _FontSize = value; OnPropertyChanged(); }
    }

    Brush _Foreground;

    public Brush Foreground
    {
        get { return _Foreground; }
        set { _Foreground = value; OnPropertyChanged(); }
    }
}
