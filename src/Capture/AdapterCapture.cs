/*
 * Runs a capture session for one named adapter. Construction sets the provider kind and a one-shot
 * scan timer. Activation clears the scan, radio and frame counters and may start recording;
 * deactivation stops scanning and closes any open recording. StartRecording and StopRecording
 * share the Record flag, the metadata record and the recorder. The scan and frame counts gathered
 * between the two calls are written into the metadata just before the recorder saves it.
 */
using System;
using System.Diagnostics;
using System.Timers;

/// <summary>
/// Represents a network adapter scanning and recording tool.
/// </summary>
public class AdapterCapture : WifiProviderModel
{
	public AdapterCapture(string adapterName)
	{
		this.Adapter_Name = adapterName;
		this.Provider_Type = ProviderKind.Adapter;
		this.File_Provider_Type = CaptureFormat.None;
		// AutoReset is false, so each time Enabled is set to true the timer raises Elapsed once
		// and then stays idle until it is enabled again.
		this.scanTimer = new System.Timers.Timer();
		this.scanTimer.Enabled = false;
		this.scanTimer.AutoReset = false;
		this.scanTimer.Elapsed += this.OnScanTimerElapsed;
		// The starting interval is read from the scan settings when the capture is built.
		this.SetScanInterval(Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval);
	}

	public string Adapter_Name
	{
		get
		{
			return this.adapterName;
		}
		set
		{
			this.adapterName = value;
		}
	}

	public bool Is_Active
	{
		get
		{
			return this.isActive;
		}
		set
		{
			this.isActive = value;
		}
	}

	public bool Record
	{
		get
		{
			return this.record;
		}
		set
		{
			this.record = value;
		}
	}

	public RecorderBase Record_Provider
	{
		get
		{
			return this.recordProvider;
		}
		set
		{
			this.recordProvider = value;
		}
	}

	public ProfileRecord WinFiPacket_Meta_Data
	{
		get
		{
			return this.metaData;
		}
		set
		{
			this.metaData = value;
		}
	}

	public override void OnCreated()
	{
		this.OnActivated();
	}

	public override void OnUnloaded()
	{
		this.OnDeactivated();
	}

	public override void OnActivated()
	{
		this.Scan_Count = 0L;
		this.Radio_Count = 0;
		this.Frame_Count = 0L;
		// Recording starts on activation only when the app reports the looked-up command as
		// supported.
		if (Spectrum.Views.WinFiApp.IsSupportedCommand(StringTable.aca(1626863518)))
			this.StartRecording();
	}

	public override void OnDeactivated()
	{
		this.Is_Active = false;
		this.Is_Playing = false;
		this.HashCode_List = string.Empty;
		this.scanTimer.Enabled = false;
		bool record = this.Record;
		if (record)
		{
			this.StopRecording();
		}
	}

	public virtual void StartRecording()
	{
		// The Record guard makes a second call do nothing, so an open recorder and its metadata
		// are never replaced in the middle of a session.
		bool record = this.Record;
		if (!record)
		{
			this.Record = true;
			DateTime dateTime = DateTime.Now.ToLocalTime();
			this.WinFiPacket_Meta_Data = new ProfileRecord();
			// The title joins the short date and long time of the start moment with a looked-up
			// separator.
			this.WinFiPacket_Meta_Data.Title = dateTime.ToShortDateString() + StringTable.aca(1626845920) + dateTime.ToLongTimeString();
			this.WinFiPacket_Meta_Data.Company = this.Adapter_Name;
			this.WinFiPacket_Meta_Data.Product = Environment.MachineName;
			this.WinFiPacket_Meta_Data.Model = Environment.UserName;
			this.WinFiPacket_Meta_Data.Flag1 = (byte)LicenseActivator.ActivationLevel2();
			this.WinFiPacket_Meta_Data.Tag = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			this.Meta_Data_UI_Model = new EnvironmentInfo(this.WinFiPacket_Meta_Data, SourceHelper.GetProviderName(this), SourceHelper.GetStatusText(this));
			// The archive HDD setting decides which recorder writes the session; both recorders
			// get the same start time and adapter name.
			bool hdd = Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Archive.HDD;
			if (hdd)
			{
				this.Record_Provider = new ScanExporter(dateTime, this.Adapter_Name);
			}
			else
			{
				this.Record_Provider = new ReportExporter(dateTime, this.Adapter_Name);
			}
		}
	}

	public virtual void StopRecording()
	{
		bool flag = !this.Record;
		if (!flag)
		{
			// Record is cleared before saving, so a repeated stop call returns early and cannot
			// save twice.
			this.Record = false;
			if (this.Record_Provider != null)
			{
				this.WinFiPacket_Meta_Data.Value1 = this.Scan_Count;
				this.WinFiPacket_Meta_Data.Value2 = this.Frame_Count;
				// When the metadata view is selected, its edits are copied over the record after
				// the counts are set, and the record that comes back is the one that gets saved.
				bool showMeta_Data = this.Meta_Data_UI_Model.IsSelected;
				if (showMeta_Data)
				{
					this.WinFiPacket_Meta_Data = this.Meta_Data_UI_Model.CopyTo(this.WinFiPacket_Meta_Data);
				}
				this.Record_Provider.SaveScanAsync(this.WinFiPacket_Meta_Data);
			}
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string adapterName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isActive;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool record;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private RecorderBase recordProvider;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ProfileRecord metaData;
}
