using System;
using System.Collections.ObjectModel;
using Renci.SshNet;
using WinFi.Provider;

/// <summary>
/// Base of the remote capture providers, which reach a device over SSH. Selecting the provider starts its
/// capture, as an adapter's (Start connects; Test/Connect only connect, through OnInitialize); starting and
/// stopping run the subclass's capture, and the scan timer drives its ticks. The two subclasses name the same
/// steps differently; each pair below is one virtual slot.
/// </summary>
public abstract class CaptureProviderBase : WifiProviderModel
{
    protected CaptureProviderBase(SSH_Config config)
    {
        SSHConfig = config;
        scanTimer = new System.Timers.Timer { AutoReset = false };
        scanTimer.Elapsed += (sender, e) => OnScanTick();
        SetScanInterval(Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval);
    }

    public SSH_Config SSHConfig { get; set; }

    public SshClient SshClient { get; set; }

    public bool Is_Active { get; set; }

    public bool Record { get; set; }

    public RecorderBase Record_Provider { get; set; }

    public System.Timers.Timer ScanTimer => scanTimer;

    public System.Timers.Timer Scanner_Timer => scanTimer;

    /// <summary>Connected to the device.</summary>
    public override bool Is_Ready => SshClient != null && SshClient.IsConnected;

    public override void OnCreated() => OnActivated();

    public override void OnActivated() => Start();

    public override void OnDeactivated() => Stop();

    public override void OnUnloaded()
    {
        Stop();
        OnDispose();
    }

    public virtual void OnInitialize() => Initialize();

    /// <summary>Connects to the device with the configured address and password.</summary>
    public virtual void Initialize()
    {
        try
        {
            Read_Stop();
            SshClient = new SshClient(SSHConfig.IP, SSHConfig.Port, SSHConfig.User, SSHConfig.Password);
            SshClient.Connect();
        }
        catch (Exception ex)
        {
            Spectrum.Views.WinFiApp.LogException(nameof(CaptureProviderBase), Spectrum.Views.WinFiApp.GetCallerName(), ex);
        }
    }

    public virtual void OnDispose() => Shutdown();

    public virtual void Shutdown() => Read_Stop();

    /// <summary>Disconnects from the device.</summary>
    public void Read_Stop()
    {
        if (SshClient != null && SshClient.IsConnected)
        {
            SshClient.Disconnect();
        }
    }

    public virtual void Start() => Read_Stop();

    public virtual void Stop()
    {
    }

    public virtual void OnScanTick() => Tick();

    public virtual void Tick()
    {
    }

    public virtual void OnStopped() => Reset();

    /// <summary>Back to standby: not capturing, timer off.</summary>
    public virtual void Reset()
    {
        Is_Active = false;
        Is_Playing = false;
        scanTimer.Enabled = false;
    }

    public void Start_Thread(ProviderState state) => RaiseProviderStateChanged(state);

    public void Event_Provider_Status_Updated(ProviderState state) => Start_Thread(state);

    /// <summary>Reports the provider ready.</summary>
    public void Start_Thread() => RaiseInitialized();

    public void Event_Provider_Status_Updated() => Start_Thread();

    /// <summary>Publishes one scan (nothing when the scan found nothing).</summary>
    public void Start_Thread(ObservableCollection<BeaconInfo> beacons)
    {
        if (beacons != null)
        {
            RaiseListUpdated(beacons);
        }
    }

    public void Event_Provider_Status_Updated(ObservableCollection<BeaconInfo> beacons) => Start_Thread(beacons);
}
