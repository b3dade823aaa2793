using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using Spectrum.Views;

public class ScanFilePlayer : WifiProviderModel
{
    #region Constructors (1) 

    public ScanFilePlayer(string file_path)
        : base(file_path)
    {
        Provider_Type = ProviderKind.File;
        Device_Provider_Type = DeviceProviderType.Single_Channel;
        File_Name = file_path;
        WinFiApp.GetSettingsHost().GetSettings().Scan.FileName = file_path;
        base.scanTimer = new System.Timers.Timer();

        SetScanInterval(WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval);

        base.scanTimer.AutoReset = false;
        base.scanTimer.Elapsed += new ElapsedEventHandler(OnScanTimerElapsed);
    }
    #endregion Constructors 

    #region Fields (6) 

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string fileName;
    public CaptureSource reader;
    public int scanIndex = 0;
    public Thread playbackThread = null;
    private int pendingScanIndex = 0;
    private System.Threading.Thread seekThread = null;

    #endregion Fields 

    #region Properties (7) 

    public string File_Name
    {
        get
        {
            return fileName;
        }

        set
        {
            fileName = value;
        }
    }

    public override bool Is_Ready
    {
        get
        {
            if (string.IsNullOrEmpty(File_Name))
            {
                return false;
            }

            return File.Exists(File_Name) || Directory.Exists(File_Name);
        }
    }

    public bool Is_Compressed
    {
        get
        {
            if (reader == null)
            {
                return false;
            }

            return reader.IsFinished();
        }
    }

    public virtual int Current_Scan_Index
    {
        get
        {
            return scanIndex;
        }

        set
        {
            SeekToScan(value);
        }
    }

    public List<PacketIndexEntry> Scan_Index_List
    {
        get
        {
            if (reader == null)
            {
                return null;
            }

            return reader.GetIndex();
        }

        set
        {
            if (reader != null)
            {
                reader.SetIndex(value);
            }
        }
    }

    public override bool Has_Meta_Data
    {
        get
        {
            return reader.CanRead();
        }
    }

    public override long Frame_Count
    {
        get
        {
            if (reader.CanRead())
            {
                return reader.GetHeader().Value2;
            }

            return 0L;
        }
    }

    #endregion Properties 

    #region Methods (14) 

    public void ReleaseReader()
    {
        reader.Start();
    }

    public virtual void ResetScanIndex()
    {
        scanIndex = 0;
    }

    public bool TryOpen()
    {
        try
        {
            reader = new CaptureSource(File_Name, false);

            if (reader.Open())
            {
                return true;
            }

            OnUnloaded();
            RaiseProviderStateChanged(ProviderState.Provider_Failed_To_Start);
        }
        catch
        {
            OnUnloaded();
            RaiseProviderStateChanged(ProviderState.Provider_Failed_To_Start);
        }

        return false;
    }

    public virtual void SeekToScan(int sample_index)
    {
        try
        {
            RaiseProviderStateChanged(ProviderState.Provider_Processing);

            if (seekThread != null)
            {
                if (seekThread.IsAlive)
                {
                    seekThread.Join();
                }
            }

            pendingScanIndex = sample_index;
            seekThread = new Thread(SeekWorker);
            seekThread.Start();
        }
        catch
        {
            RaiseProviderStateChanged(ProviderState.Provider_Failed_To_Start);
        }
    }

    public virtual void SeekWorker()
    {
        try
        {
            if (pendingScanIndex < 0)
            {
                return;
            }

            if (Scan_Index_List == null)
            {
                return;
            }

            if (pendingScanIndex >= Scan_Index_List.Count())
            {
                return;
            }

            scanIndex = pendingScanIndex;
            RaiseListUpdated(LoadFrames(pendingScanIndex));
            RaiseProviderStateChanged(ProviderState.Scan_Processing_Completed);

            if (Is_Playing && pendingScanIndex < Scan_Index_List.Count - 1)
            {
                scanTimer.Enabled = true;
            }
        }
        catch
        {
            OnUnloaded();
            RaiseProviderStateChanged(ProviderState.Provider_Failed_To_Start);
        }
    }

    public ObservableCollection<BeaconInfo> LoadFrames(int scan_index)
    {
        try
        {
            if (!reader.HasErrors())
            {
                Scan_Index_List = new List<PacketIndexEntry>();
                reader.Open();
            }

            HashCode_List = string.Empty;

            ObservableCollection<BeaconInfo> register_list = reader.GetPage(scan_index);

            Radio_Count = register_list.Count;
            HashCode_List = reader.GetName();
            return register_list;
        }
        catch
        {
            RaiseProviderStateChanged(ProviderState.Provider_Failed_To_Start);
        }

        return new ObservableCollection<BeaconInfo>();
    }

    public void ApplyFrames(ObservableCollection<BeaconInfo> bss)
    {
        RaiseListUpdated(bss);
        RaiseProviderStateChanged(ProviderState.Full_Registry_Refreshed);
    }

    public void SetFrameCount(long frame_count)
    {
        Frame_Count = frame_count;
        RaiseProviderStateChanged(ProviderState.Scan_Processing_Completed);
    }

    public override void OnCreated()
    {
        Radio_Count = 0;
        Frame_Count = 0;
        RaiseProviderStateChanged(ProviderState.Provider_Processing);
        playbackThread = new Thread(ResetScanIndex);
        playbackThread.Start();
    }

    public override void OnUnloaded()
    {
        Is_Playing = false;
        HashCode_List = string.Empty;
        scanTimer.Enabled = false;

        if (seekThread != null)
        {
            if (seekThread.IsAlive && seekThread != Thread.CurrentThread)
            {
                seekThread.Join();
            }
        }

        seekThread = null;

        if (playbackThread != null)
        {
            if (playbackThread.IsAlive && playbackThread != Thread.CurrentThread)
            {
                playbackThread.Join();
            }
        }

        playbackThread = null;
    }

    public override void OnActivated()
    {
        Is_Playing = true;
        OnStepForward();
    }

    public override void OnDeactivated()
    {
        Is_Playing = false;
        scanTimer.Enabled = false;
    }

    public override void OnStepForward()
    {
        base.OnStepForward();

        if (Scan_Index_List != null)
        {
            if (Scan_Index_List.Count > Current_Scan_Index)
            {
                int current = Current_Scan_Index;
                Current_Scan_Index = current + 1;
            }
        }
    }

    public override void OnRefreshed()
    {
        base.OnRefreshed();

        if (Scan_Index_List != null)
        {
            if (Current_Scan_Index > 0)
            {
                int current = Current_Scan_Index;
                Current_Scan_Index = current - 1;
            }
        }
    }

    #endregion Methods 
}
