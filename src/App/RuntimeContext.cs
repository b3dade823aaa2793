/// <summary>What the pages share while the program runs: the network selected in the list.</summary>
public sealed class RuntimeContext
{
    public WinFi.WiFi_Model Network { get; set; }
}
