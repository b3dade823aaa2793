using WinFi.Shared.MVVM;

/// <summary>
///     Label box drawn at a location on a canvas
/// </summary>
public sealed class CanvasLabel2 : NotifyBase
{
    private string text;
    private double width;
    private double x1;
    private double y1;
    private double fontSize;
    private System.Windows.Media.Brush foreground;
    private System.Windows.Media.Brush borderBrush;

    /// <summary>
    ///     Position label text
    /// </summary>
    public string Text
    {
        get => text;
        set
        {
            text = value;
            OnPropertyChanged(StringTable.GetString(1626850829));
        }
    }

    /// <summary>
    ///     Width of label box
    /// </summary>
    public double Width
    {
        get => width;
        set
        {
            width = value;
            OnPropertyChanged(StringTable.GetString(1626850822));
        }
    }

    /// <summary>
    ///     X-axis location
    /// </summary>
    public double X1
    {
        get => x1;
        set
        {
            x1 = value;
            OnPropertyChanged(StringTable.GetString(1626851323));
        }
    }

    /// <summary>
    ///     Y-axis location
    /// </summary>
    public double Y1
    {
        get => y1;
        set
        {
            y1 = value;
            OnPropertyChanged(StringTable.GetString(1626851314));
        }
    }

    /// <summary>
    ///     Font size of box label text
    /// </summary>
    public double FontSize
    {
        get => fontSize;
        set
        {
            fontSize = value;
            OnPropertyChanged(StringTable.GetString(1626850834));
        }
    }

    /// <summary>
    ///     Foreground brush for label text
    /// </summary>
    public System.Windows.Media.Brush Foreground
    {
        get => foreground;
        set
        {
            foreground = value;
            OnPropertyChanged(StringTable.GetString(1626850915));
        }
    }

    /// <summary>
    ///     Box border brush
    /// </summary>
    public System.Windows.Media.Brush BorderBrush
    {
        get => borderBrush;
        set
        {
            borderBrush = value;
            OnPropertyChanged(StringTable.GetString(1626850930));
        }
    }
}
