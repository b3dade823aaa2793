/// <summary>
/// The options chosen in the capture import dialog (ChannelPickerWindow): how a pcap is cut into scans
/// (by count, channel or minute, or cancelled) and the interval that goes with it.
/// </summary>
public sealed class FileOptions
{
    private string option;
    private int interval;

    public void Apply(string value)
    {
        option = value;
    }

    public void Apply(int value)
    {
        interval = value;
    }

    /// <summary>The chosen way to cut the capture into scans.</summary>
    public string GetOption()
    {
        return option;
    }

    /// <summary>The chosen interval.</summary>
    public int GetInterval()
    {
        return interval;
    }
}
