// The channel tables of the spectrum views name ChannelInfo and Dimensions also Track and Segment,
// the 3D scene Scene3D also ModelCollection, and the 2D grid lines LineShape also ch.
global using Track = ChannelInfo;
global using Segment = Dimensions;
global using ModelCollection = Scene3D;
global using ch = LineShape;

using System.Collections.Generic;

/// <summary>
/// One channel of a band (Graph_Setup.Channels): its 20 MHz centre frequency, whether its number is
/// labelled on the axis, and per width code (1 = 20 MHz, 2 = 40, 3 = 80, 4 = 160, 5 = 80+80 MHz)
/// the lowest and highest 20 MHz centre that a network of that width on this channel covers.
/// </summary>
public sealed class ChannelInfo
{
    int _Frequency;

    bool _InView;

    public Dictionary<int, Dimensions> Width { get; set; }

    public int GetFrequency()
    {
        return _Frequency;
    }

    public void SetFrequency(int value)
    {
        _Frequency = value;
    }

    public bool Is_In_View()
    {
        return _InView;
    }

    public void SetVisible(bool value)
    {
        _InView = value;
    }

    public int Frequency() => GetFrequency();

    public int GetCenterFrequency() => GetFrequency();

    public void Frequency(int value) => SetFrequency(value);

    public void SetCenterFrequency(int value) => SetFrequency(value);

    public void Primary(bool value) => SetVisible(value);

    public void SetEnabled(bool value) => SetVisible(value);

    public void SetPrimary(bool value) => SetVisible(value);

    public void SetIsPrimary(bool value) => SetVisible(value);
}
