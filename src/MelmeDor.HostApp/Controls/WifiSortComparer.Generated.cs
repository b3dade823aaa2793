using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Data;
using Microsoft.Win32;

using Spectrum.Views;

public sealed class WifiSortComparer : IComparer<object>, Syncfusion.Data.ISortDirection
{
    #region Constructors (1) 

    public WifiSortComparer()
    {
        valueComparer = Syncfusion.Data.Comparer.Default;
    }
    #endregion Constructors 

    #region Fields (2) 

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.ComponentModel.ListSortDirection sortDirection;
    private static string logSource = StringTable.aca(1626810451);
    #endregion Fields 

    #region Properties (1) 

    public ListSortDirection SortDirection
    {
        get
        {
            return sortDirection;
        }

        set
        {
            sortDirection = value;
        }
    }

    #endregion Properties 

    #region Methods (2) 

    private int GetGroupRank(string groupKey)
    {
        try
        {
            if (groupKey.Equals(StringTable.aca(1626813802)))
            {
                return 0;
            }

            if (groupKey.Equals(StringTable.aca(1626813799)))
            {
                return 1;
            }

            if (groupKey.Equals(StringTable.aca(1626813808)))
            {
                return 2;
            }

            if (groupKey.Equals(StringTable.aca(1626813773)))
            {
                return 3;
            }
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }

        return 0;
    }

    public int Compare(object left, object right)
    {
        try
        {
            int leftValue;
            int rightValue;

            if (left.GetType() == typeof(WinFi.WiFi_Model))
            {
                leftValue = ((WinFi.WiFi_Model)left).MinRSSI;
                rightValue = ((WinFi.WiFi_Model)right).MinRSSI;
            }
            else
            {
                if (left.GetType() == typeof(Syncfusion.Data.Group))
                {
                    int leftRank = GetGroupRank(((Syncfusion.Data.Group)left).Key.ToString());
                    int rightRank = GetGroupRank(((Syncfusion.Data.Group)right).Key.ToString());
                    int rankOrder = leftRank.CompareTo(rightRank);

                    if (rankOrder > 0)
                    {
                        return (SortDirection == ListSortDirection.Ascending ? 1 : -1);
                    }

                    if (rankOrder == -1)
                    {
                        return (SortDirection == ListSortDirection.Ascending ? -1 : 1);
                    }

                    return 0;
                }

                leftValue = (int)left;
                rightValue = (int)right;
            }

            int to_compare = valueComparer.Compare(leftValue, rightValue);

            if (SortDirection == System.ComponentModel.ListSortDirection.Descending)
            {
                to_compare = -to_compare;
            }

            return to_compare;
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }

        return 0;
    }

    #endregion Methods 

    #region Others 

    public Syncfusion.Data.Comparer valueComparer;

    #endregion Others 
}

internal sealed class DateToLongDateConverter : IValueConverter
{
    #region Constructors (1) 

    public DateToLongDateConverter()
    {
    }
    #endregion Constructors 

    #region Methods (2) 

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        ScanRecord record = value as ScanRecord;
        System.DateTime date = record.Date;
        object text = date.ToLongDateString();
        return text;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }

    #endregion Methods 
}

internal struct TripletKey
    : IEquatable<TripletKey>
    , IComparable<TripletKey>
    , IComparable
{
    #region Constructors (1) 

    public TripletKey(int primary, int secondary, int tertiary)
    {
        Primary = primary;
        Secondary = secondary;
        Tertiary = tertiary;
    }
    #endregion Constructors 

    #region Methods (11) 

    public bool Equals(TripletKey other)
    {
        bool equal = Primary == other.Primary && Secondary == other.Secondary && Tertiary == other.Tertiary;
        return equal;
    }

    public override bool Equals(object obj)
    {
        if (obj is TripletKey)
        {
            return Equals((TripletKey)obj);
        }

        return false;
    }

    public override int GetHashCode()
    {
        int hash = Primary.GetHashCode() ^ Secondary.GetHashCode() ^ Tertiary.GetHashCode();
        return hash;
    }

    public static bool operator ==(TripletKey left, TripletKey right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(TripletKey left, TripletKey right)
    {
        return !(left == right);
    }

    public int CompareTo(TripletKey other)
    {
        if (Primary != other.Primary)
        {
            return Primary.CompareTo(other.Primary);
        }

        if (Secondary != other.Secondary)
        {
            return Secondary.CompareTo(other.Secondary);
        }

        if (Tertiary != other.Tertiary)
        {
            return Tertiary.CompareTo(other.Tertiary);
        }

        return 0;
    }

    public int CompareTo(object obj)
    {
        if (!(obj is TripletKey))
        {
            throw new ArgumentException();
        }

        return CompareTo((TripletKey)obj);
    }

    public static bool operator <(TripletKey left, TripletKey right)
    {
        return left.CompareTo(right) < 0;
    }

    public static bool operator <=(TripletKey left, TripletKey right)
    {
        return left.CompareTo(right) <= 0;
    }

    public static bool operator >(TripletKey left, TripletKey right)
    {
        return left.CompareTo(right) > 0;
    }

    public static bool operator >=(TripletKey left, TripletKey right)
    {
        return left.CompareTo(right) >= 0;
    }

    public override string ToString()
    {
        string text = string.Format(StringTable.aca(1626857164), Primary, Secondary, Tertiary);
        return text;
    }

    #endregion Methods 

    #region Others 

    public int Primary;
    public int Secondary;
    public int Tertiary;

    #endregion Others 
}

public class ScanFilePlayer : WifiProviderModel
{
    #region Constructors (1) 

    public ScanFilePlayer(string file_path)
        : base(file_path)
    {
        Provider_Type = ProviderKind.File;
        Device_Provider_Type = DeviceProviderType.Single_Channel;
        File_Name = file_path;
        WinFiApp.GetSettingsHost().bpi().Scan.FileName = file_path;
        base.scanTimer = new System.Timers.Timer();

        SetScanInterval(WinFiApp.GetSettingsHost().bpi().Scan.ScanInterval);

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
                    seekThread.Abort();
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

            if (pendingScanIndex > Scan_Index_List.Count())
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
            if (seekThread.IsAlive)
            {
                seekThread.Abort();
            }
        }

        seekThread = null;

        if (playbackThread != null)
        {
            if (playbackThread.IsAlive)
            {
                playbackThread.Abort();
            }
        }

        playbackThread = null;
    }

    public override void OnActivated()
    {
        Is_Playing = true;
        __nb53814655eccc8f4eafca1c4();
    }

    public override void OnDeactivated()
    {
        Is_Playing = false;
        scanTimer.Enabled = false;
    }

    public override void __nb53814655eccc8f4eafca1c4()
    {
        base.__nb53814655eccc8f4eafca1c4();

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

public sealed class ReportExporter : RecorderBase
{
    #region Constructors (1) 

    public ReportExporter(DateTime record_datetime, string session_name)
        : base(record_datetime, session_name)
    {
        __nf6b09caeb8a476ec5624a46c(RecordMode.File);
        entries = new List<RecordEntry2>();
    }
    #endregion Constructors 

    #region Fields (2) 

    public List<RecordEntry2> entries;
    private static string logSource = StringTable.aca(1626845472);
    #endregion Fields 

    #region Methods (5) 

    public override bool IsExportable() { return true; }

    public override void AddBssEntries(IEnumerable<WinFi.WLAN.WinFiBssEntry> bssEntries)
    {
        base.AddBssEntries(bssEntries);

        try
        {
            BssBlock[] bss_numeral_data_array = new BssBlock[bssEntries.Count()];

            for (int index = 0; index < bssEntries.Count(); index++)
            {
                byte[] entryBytes = WlanBssEntryMarshaler.StructToBytes(bssEntries.ElementAt(index).BaseEntry);
                WinFi.WLAN.WinFiBssEntry entry = bssEntries.ElementAt(index);
                bss_numeral_data_array[index] = new BssBlock { dek = entryBytes, del = entry.IEs };
            }

            RecordEntry2 record = new RecordEntry2();
            record.amk(alp());
            record.amk(bss_numeral_data_array);
            entries.Add(record);
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }

    public override void AddFrames(ObservableCollection<BeaconInfo> frames)
    {
        base.AddFrames(frames);

        try
        {
            RecordEntry2 record = new RecordEntry2();
            record.amk(alp());
            record.amk(frames);
            entries.Add(record);
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }

    public override void ExportWithDialog(ProfileRecord pe)
    {
        base.ExportWithDialog(pe);

        try
        {
            MessageDialog dialog = new MessageDialog(DialogKind.ReportDataNotAvailable, StringTable.aca(1626845468), StringTable.aca(1626845543));
            dialog.Owner = (Window)MainWindow2.GetCurrent();
            dialog.ShowDialog();

            if (MessageDialog.fjd() == ConfirmResult.Yes)
            {
                PromptSavePath();
            }
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }

    public string PromptSavePath()
    {
        try
        {
            DateTime recordDate = alo();
            string datePart = recordDate.ToLongDateString();
            string separator = StringTable.aca(1626857115);
            recordDate = alo();
            string fc = datePart + separator + recordDate.ToLongTimeString();
            fc = System.IO.Path.GetInvalidFileNameChars().Aggregate(fc, (current, c) => current.Replace(c, '-'));
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.FileName = fc;
            sfd.DefaultExt = StringTable.aca(1626863020);

            if (LicenseActivator.ActivationLevel2() == 0)
            {
                sfd.Filter = StringTable.aca(1626845520);
            }
            else if (LicenseActivator.ActivationLevel2() == 1)
            {
                sfd.Filter = StringTable.aca(1626845597);
            }
            else if (LicenseActivator.ActivationLevel2() == 2)
            {
                sfd.Filter = StringTable.aca(1626845222);
            }

            bool? dialogResult = sfd.ShowDialog();

            if (LicenseActivator.ActivationLevel2() == 0)
            {
                if (!sfd.FileName.ToLower().EndsWith(StringTable.aca(1626863020)))
                {
                    sfd.FileName = sfd.FileName + StringTable.aca(1626863020);
                }
            }

            if (LicenseActivator.ActivationLevel2() == 1)
            {
                if (sfd.FileName.ToLower().EndsWith(StringTable.aca(1626851640)))
                {
                    sfd.FileName = sfd.FileName + StringTable.aca(1626863020);
                }
            }

            if (dialogResult.GetValueOrDefault())
            {
                ExportWindow exportWindow = new ExportWindow(sfd.FileName, sfd.FilterIndex == 2);
                exportWindow.Owner = (Window)MainWindow2.GetCurrent();
                exportWindow.ShowDialog();
                gh exportResult = ExportWindow.gsr();

                if (exportResult == gh.Yes)
                {
                    MessageDialog mess = new MessageDialog(DialogKind.ReportGenerated, StringTable.aca(1626845353), StringTable.aca(1626845373));
                    mess.Owner = (Window)MainWindow2.GetCurrent();
                    mess.ShowDialog();
                }
                else
                {
                    return sfd.FileName;
                }
            }
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }

        return null;
    }

    #endregion Methods 
}

public static class DisplayMetrics
{
    #region Methods (2) 

    private static float GetScale(DeviceCap capability)
    {
        IntPtr desktopWindow = IntPtr.Zero;
        IntPtr deviceContext = GetDC(desktopWindow);

        float pixelsPerInch;

        try
        {
            pixelsPerInch = GetDeviceCaps(deviceContext, (int)capability);
        }
        finally
        {
            ReleaseDC(desktopWindow, deviceContext);
        }

        return pixelsPerInch / 96f;
    }

    public static System.Windows.Thickness GetDpiThickness()
    {
        float scaleX = GetScale(DeviceCap.LOGPIXELSX);
        float scaleY = GetScale(DeviceCap.LOGPIXELSY);
        int frameWidth = GetSystemMetrics(SystemMetric.CXSIZEFRAME);
        int frameHeight = GetSystemMetrics(SystemMetric.CYSIZEFRAME);
        int paddedBorder = GetSystemMetrics(SystemMetric.SM_CXPADDEDBORDER);

        frameWidth += paddedBorder;
        frameHeight += paddedBorder;

        float horizontal = frameWidth / scaleX;
        float vertical = frameHeight / scaleY;
        return new Thickness(horizontal, vertical, horizontal, vertical);
    }

    #endregion Methods 

    #region Others 

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    private static extern int ReleaseDC(System.IntPtr hWnd, System.IntPtr hDC);

    [DllImport("user32.dll", EntryPoint = "GetDC")]
    private static extern System.IntPtr GetDC(System.IntPtr hWnd);

    [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
    private static extern int GetDeviceCaps(System.IntPtr hdc, int index);

    [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
    private static extern int GetSystemMetrics(SystemMetric metric);

    public enum DeviceCap
    {
        LOGPIXELSX = 88,
        LOGPIXELSY = 90
    }

    public enum SystemMetric
    {
        CXSIZEFRAME = 32,
        CYSIZEFRAME = 33,
        SM_CXPADDEDBORDER = 92
    }
    #endregion Others 
}
