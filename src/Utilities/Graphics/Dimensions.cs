public sealed class Dimensions
{
    int _Horizontal;

    int _Vertical;

    public int Horizontal()
    {
        return _Horizontal;
    }

    public void Horizontal(int value)
    {
        _Horizontal = value;
    }

    public int Vertical()
    {
        return _Vertical;
    }

    public void Vertical(int value)
    {
        _Vertical = value;
    }
}
