/// <summary>
/// Plays back a capture file that carries WinFi's metadata, scan by scan, as PcapAdapterCapture does for pcap
/// files; the metadata shows (and is edited) through Meta_Data_UI_Model.
/// </summary>
public abstract class ProfiledFilePlayer : ScanFilePlayer
{
    protected ProfiledFilePlayer(string fileName, CaptureFormat format) : base(fileName)
    {
        File_Provider_Type = format;
    }

    public override void OnUnloaded()
    {
        base.OnUnloaded();
        reader?.Start();
        RaiseProviderStateChanged(ProviderState.Unloaded);
    }

    public override void ResetScanIndex()
    {
        base.ResetScanIndex();
        if (TryOpen())
        {
            reader.SubscribePages(ApplyFrames);
            reader.SubscribeOffset(SetFrameCount);
            reader.Stop();
            reader.Meta_Data_UI_Model = Meta_Data_UI_Model = new EnvironmentInfo(reader.ReadProfile() ?? new ProfileRecord(), string.Empty, string.Empty);
            RaiseInitialized();
        }
    }
}

/// <summary>A pcapng capture (also gzipped).</summary>
public sealed class PcapngFileViewModel : ProfiledFilePlayer
{
    public PcapngFileViewModel(string fileName) : base(fileName, CaptureFormat.PCAPNG)
    {
    }
}

/// <summary>A WinFi scan file (also zipped).</summary>
public sealed class CaptureFileItem : ProfiledFilePlayer
{
    public CaptureFileItem(string fileName) : base(fileName, CaptureFormat.WinFiPacket)
    {
    }
}
