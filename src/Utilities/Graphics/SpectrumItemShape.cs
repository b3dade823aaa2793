using System.Windows.Media;
using WinFi.Shared.MVVM;

/// <summary>
/// The outline of one network in the 2D spectrum: its trapezoid and colours, changed in place on each redraw.
/// </summary>
public sealed class SpectrumItemShape : NotifyBase
{
    Brush _Stroke;

    public Brush Stroke
    {
        get { return _Stroke; }
        set { _Stroke = value; OnPropertyChanged(); }
    }

    Brush _Fill;

    public Brush Fill
    {
        get { return _Fill; }
        set { _Fill = value; OnPropertyChanged(); }
    }

    PathGeometry _PathGeometry;

    public PathGeometry PathGeometry
    {
        get { return _PathGeometry; }
        set { _PathGeometry = value; OnPropertyChanged(); }
    }
}
