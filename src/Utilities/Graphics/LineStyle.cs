/*
 * Holds a thickness, set and read through a method pair, and a solid-colour brush property;
 * neither raises change notifications.
 */
using System.Windows.Media;

public sealed class LineStyle
{
    double _Thickness;

    SolidColorBrush _Color;

    public double Thickness()
    {
        return _Thickness;
    }

    public void Thickness(double value)
    {
        _Thickness = value;
    }

    public SolidColorBrush Color
    {
        get { return _Color; }
        set { _Color = value; }
    }
}
