/// <summary>
/// Stores two integers with no validation, read and written through method pairs rather than
/// properties. vg, GetLowerFrequency, SetStart and SetLowFrequency forward to the horizontal value,
/// and vh, GetUpperFrequency, SetEnd and SetHighFrequency forward to the vertical one.
/// </summary>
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

    public int vg() => Horizontal();

    public int vh() => Vertical();

    public int GetLowerFrequency() => Horizontal();

    public int GetUpperFrequency() => Vertical();

    public void SetStart(int value) => Horizontal(value);

    public void SetEnd(int value) => Vertical(value);

    public void SetLowFrequency(int value) => Horizontal(value);

    public void SetHighFrequency(int value) => Vertical(value);
}
