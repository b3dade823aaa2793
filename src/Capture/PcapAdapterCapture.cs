using SharpPcap;
using WinFi.Provider;

/// <summary>
/// Represents a provider for capturing packet data from a WiFi adapter and processing it with standard .pcap library.
/// </summary>
public sealed class PcapAdapterCapture : ScanFilePlayer
{
	public PcapAdapterCapture(string adapterName) : base(adapterName)
	{
		this.File_Provider_Type = CaptureFormat.PCAP;
	}

	public override void OnUnloaded()
	{
		base.OnUnloaded();
		if (this.reader != null)
		{
			this.reader.Start();
		}
		this.RaiseProviderStateChanged(ProviderState.Unloaded);
	}

	public override void ResetScanIndex()
	{
		base.ResetScanIndex();
		if (base.TryOpen())
		{
			this.reader.SubscribePages(new CaptureSource.PagesHandler(this.ApplyFrames));
			this.reader.SubscribeOffset(new CaptureSource.OffsetHandler(this.SetFrameCount));
			this.reader.Stop();
			this.Meta_Data_UI_Model = new EnvironmentInfo();
			this.RaiseInitialized();
		}
	}
}
