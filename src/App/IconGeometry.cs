/// <summary>
/// Plain mutable holder for an icon's path data string and its width and height; IconCatalog
/// creates one per icon with fixed sizes such as 22 by 22.
/// </summary>
public sealed class IconGeometry
{
    string data;
    double width;
    double height;
    public IconGeometry()
    {
    }
    public string Data
    {
        get
        {
            return data;
        }
        set
        {
            data=value;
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
        }
    }
    public double Height
    {
        get
        {
            return height;
        }
        set
        {
            height=value;
        }
    }
}
