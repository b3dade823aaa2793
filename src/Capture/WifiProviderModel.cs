using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using WinFi.Shared.MVVM;

/// <summary>
/// A source of scans in the capture-source list: a live adapter, a capture file being played back, a remote
/// device, or one of the list's fixed entries. Providers publish each scan as a list of beacons and report their
/// state; the capture-source model forwards both to the pages.
/// </summary>
public class WifiProviderModel : NotifyBase
{
    public delegate void ListUpdatedHandler(ObservableCollection<BeaconInfo> beacons);

    public delegate void ProviderChangedHandler(ProviderKind kind, DeviceProviderType device, CaptureFormat format, ProviderState state);

    public delegate void InitializedHandler(WifiProviderModel provider);

    private event ListUpdatedHandler ListUpdated;
    private event ProviderChangedHandler ProviderChanged;
    private event InitializedHandler Initialized;

    protected System.Timers.Timer scanTimer;

    private string guid;
    private string name;
    private string description;
    private string tag;
    private IconGeometry icon;
    private bool isEnabled = true;
    private bool hasSeperator;
    private Visibility visibleInSettingsPage = Visibility.Visible;
    private EnvironmentInfo metaData;
    private bool isPlaying;
    private int radioCount;
    private long scanCount;
    private long frameCount;
    private string hashCodeList = string.Empty;
    private string connectedMac;

    public WifiProviderModel()
    {
    }

    public WifiProviderModel(string path)
    {
        Guid = path;
    }

    public string Guid { get => guid; set => Set(ref guid, value); }
    public string Name { get => name; set => Set(ref name, value); }
    public string Description { get => description; set => Set(ref description, value); }
    public string Tag { get => tag; set => Set(ref tag, value); }
    public IconGeometry Icon { get => icon; set => Set(ref icon, value); }
    public bool Is_Enabled { get => isEnabled; set => Set(ref isEnabled, value); }
    public bool Has_Seperator { get => hasSeperator; set => Set(ref hasSeperator, value); }
    public Visibility Visible_In_Settings_Page { get => visibleInSettingsPage; set => Set(ref visibleInSettingsPage, value); }
    public EnvironmentInfo Meta_Data_UI_Model { get => metaData; set => Set(ref metaData, value); }

    public ProviderKind Provider_Type { get; set; }
    public DeviceProviderType Device_Provider_Type { get; set; }
    public CaptureFormat File_Provider_Type { get; set; }

    /// <summary>Whether the source can be started; the list's fixed entries cannot.</summary>
    public virtual bool Is_Ready => false;

    public virtual bool Has_Meta_Data => Meta_Data_UI_Model != null;

    public bool Is_Playing { get => isPlaying; set => Set(ref isPlaying, value); }
    public int Radio_Count { get => radioCount; set => Set(ref radioCount, value); }
    public long Scan_Count { get => scanCount; set => Set(ref scanCount, value); }
    public virtual long Frame_Count { get => frameCount; set => Set(ref frameCount, value); }

    /// <summary>The id hashes of the last scan's networks.</summary>
    public string HashCode_List { get => hashCodeList; set => Set(ref hashCodeList, value); }

    public string Connected_MAC { get => connectedMac; set => Set(ref connectedMac, value); }

    /// <summary>The seconds between scans that the scan-interval list offers, by its index.</summary>
    private static readonly int[] ScanIntervals = { 1, 2, 3, 4, 5, 10, 15, 20, 30, 60 };

    /// <summary>Sets the time between scans from the scan-interval list's index.</summary>
    public void SetScanInterval(int index)
    {
        if (scanTimer != null)
        {
            scanTimer.Interval = ScanIntervals[Math.Clamp(index, 0, ScanIntervals.Length - 1)] * 1000.0;
        }
    }

    /// <summary>Each tick of the scan timer takes the next step.</summary>
    protected void OnScanTimerElapsed(object sender, ElapsedEventArgs e)
    {
        OnStepForward();
    }

    /// <summary>The provider became the current one.</summary>
    public virtual void OnCreated()
    {
    }

    /// <summary>The provider stops being the current one.</summary>
    public virtual void OnUnloaded()
    {
    }

    /// <summary>Start (play).</summary>
    public virtual void OnActivated()
    {
    }

    /// <summary>Stop (pause).</summary>
    public virtual void OnDeactivated()
    {
    }

    /// <summary>One step forward: the next scan.</summary>
    public virtual void OnStepForward()
    {
    }

    /// <summary>One step back: the previous scan.</summary>
    public virtual void OnRefreshed()
    {
    }

    public void AddListUpdatedHandler(ListUpdatedHandler handler) => ListUpdated += handler;
    public void RemoveListUpdatedHandler(ListUpdatedHandler handler) => ListUpdated -= handler;
    public void AddProviderChangedHandler(ProviderChangedHandler handler) => ProviderChanged += handler;
    public void RemoveProviderChangedHandler(ProviderChangedHandler handler) => ProviderChanged -= handler;
    public void AddInitializedHandler(InitializedHandler handler) => Initialized += handler;
    public void RemoveInitializedHandler(InitializedHandler handler) => Initialized -= handler;

    /// <summary>Publishes one scan.</summary>
    public void RaiseListUpdated(ObservableCollection<BeaconInfo> beacons)
    {
        ListUpdated?.Invoke(beacons);
    }

    public void RaiseProviderStateChanged(ProviderState state)
    {
        ProviderChanged?.Invoke(Provider_Type, Device_Provider_Type, File_Provider_Type, state);
    }

    public void RaiseInitialized()
    {
        Initialized?.Invoke(this);
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string property = null)
    {
        field = value;
        OnPropertyChanged(property);
    }
}
