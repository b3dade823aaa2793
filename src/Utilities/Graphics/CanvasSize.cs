/// <summary>
/// The size a graph was last drawn at; a width or height of -1 makes the next redraw a full one.
/// </summary>
public sealed class CanvasSize
{
    public double Width { get; set; }

    public double Height { get; set; }
}
