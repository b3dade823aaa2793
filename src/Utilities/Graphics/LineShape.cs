using System.Windows.Media;
using WinFi.Shared.MVVM;

/// <summary>
/// A line drawn on a canvas (grid lines of the 2D spectrum, a network's channel line); changed while bound.
/// </summary>
public sealed class LineShape : NotifyBase
{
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

    double _X2;

    public double X2
    {
        get { return _X2; }
        set { _X2 = value; OnPropertyChanged(); }
    }

    double _Y2;

    public double Y2
    {
        get { return _Y2; }
        set { _Y2 = value; OnPropertyChanged(); }
    }

    Brush _Stroke;

    public Brush Stroke
    {
        get { return _Stroke; }
        set { _Stroke = value; OnPropertyChanged(); }
    }

    double _StrokeThickness;

    public double StrokeThickness
    {
        get { return _StrokeThickness; }
        set { _StrokeThickness = value; OnPropertyChanged(); }
    }
}
