/*
 * Supplies sorting, display and export helpers for a WPF Wi-Fi scanning app. WifiSortComparer
 * orders grid rows by MinRSSI and groups by a fixed rank, flipping the result for descending
 * sorts. TripletKey is a three-part value key with lexicographic ordering. ReportExporter collects
 * timestamped scan records and then, through a confirmation dialog, a save dialog and an export
 * window, writes them to a chosen file. DisplayMetrics uses Win32 calls to turn the window resize
 * frame into a DPI-independent Thickness.
 */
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
        // Held in a public field, so callers can swap the comparer used for the plain integer
        // comparisons in Compare.
        valueComparer = Syncfusion.Data.Comparer.Default;
    }
    #endregion Constructors 

    #region Fields (2) 

    /// <summary>
    /// Hidden from the debugger's variable view; the SortDirection property shows the same value.
    /// Its default is Ascending, the enum's zero value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.ComponentModel.ListSortDirection sortDirection;
    /// <summary>
    /// Source tag passed to WinFiApp.LogException by every catch block in this class.
    /// </summary>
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

    /// <summary>
    /// Maps four known group keys to ranks 0 to 3 by exact, case-sensitive string equality; any
    /// other key also gets 0, so it sorts together with the first known key. A null key throws
    /// inside the try, is logged, and likewise yields 0.
    /// </summary>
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

    /// <summary>
    /// Both arguments must be the same kind of object, since the type of left alone picks the
    /// branch and right is cast to match; a failed cast or null is caught, logged, and reported as
    /// equal (0).
    /// </summary>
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
                // Groups are ordered by GetGroupRank rather than by key text. For example, ranks 2
                // and 0 give rankOrder 1, so the result is 1 when ascending and -1 when
                // descending.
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

                // Any other input must be a boxed int; a boxed long or string makes the unbox
                // throw, which is logged, and 0 is returned.
                leftValue = (int)left;
                rightValue = (int)right;
            }

            int to_compare = valueComparer.Compare(leftValue, rightValue);

            // For example, MinRSSI values -40 and -70 compare as positive when ascending, so -70
            // comes first; negating gives -40 first when descending.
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

/// <summary>
/// One-way WPF converter that shows a ScanRecord's Date as the current culture's long date string.
/// </summary>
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
        // The bound value must be a ScanRecord: `as` yields null for anything else, and reading
        // Date then throws.
        ScanRecord record = value as ScanRecord;
        System.DateTime date = record.Date;
        object text = date.ToLongDateString();
        return text;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Editing through this binding is not supported, so only one-way use works.
        throw new System.NotSupportedException();
    }

    #endregion Methods 
}

/// <summary>
/// Ordered by Primary, then Secondary, then Tertiary, so (1,9,9) &lt; (2,0,0) and (2,0,1) &lt;
/// (2,0,2). The fields are public and mutable, and default(TripletKey) is (0,0,0).
/// </summary>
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
        // XOR makes permutations hash alike: (1,2,3) and (3,2,1) both give 0 ^ 0 after cancelling,
        // namely 0, as does (5,5,0). Equals still tells them apart.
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
        // Each later field is consulted only when every earlier one is equal, which gives the
        // lexicographic order.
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
        // Null or any other type throws ArgumentException rather than sorting first.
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
        // The table string is used as a composite format with Primary, Secondary and Tertiary as
        // arguments 0, 1 and 2.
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

public sealed class ReportExporter : RecorderBase
{
    #region Constructors (1) 

    /// <summary>
    /// Switches the base recorder to file mode before creating the list that the Add overrides
    /// append to.
    /// </summary>
    public ReportExporter(DateTime record_datetime, string session_name)
        : base(record_datetime, session_name)
    {
        SetMode(RecordMode.File);
        entries = new List<RecordEntry2>();
    }
    #endregion Constructors 

    #region Fields (2) 

    /// <summary>
    /// One RecordEntry2 per Add call, in call order, each stamped with the recorder's end time at
    /// that moment.
    /// </summary>
    public List<RecordEntry2> entries;
    private static string logSource = StringTable.aca(1626845472);
    #endregion Fields 

    #region Methods (5) 

    public override bool IsExportable() { return true; }

    /// <summary>
    /// The base recorder is updated first and outside the try, so if building the record throws,
    /// the base has the data but entries does not.
    /// </summary>
    public override void AddBssEntries(IEnumerable<WinFi.WLAN.WinFiBssEntry> bssEntries)
    {
        base.AddBssEntries(bssEntries);

        try
        {
            // Count() and ElementAt are re-evaluated on each pass, so the sequence must yield the
            // same items in the same order every time it is enumerated.
            BssBlock[] bss_numeral_data_array = new BssBlock[bssEntries.Count()];

            for (int index = 0; index < bssEntries.Count(); index++)
            {
                byte[] entryBytes = WlanBssEntryMarshaler.StructToBytes(bssEntries.ElementAt(index).BaseEntry);
                WinFi.WLAN.WinFiBssEntry entry = bssEntries.ElementAt(index);
                // Each block pairs the marshalled bytes of the entry's BaseEntry struct with its
                // IEs.
                bss_numeral_data_array[index] = new BssBlock { Entry = entryBytes, Elements = entry.IEs };
            }

            RecordEntry2 record = new RecordEntry2();
            record.SetTimestamp(GetEndTime());
            record.SetBlocks(bss_numeral_data_array);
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
            record.SetTimestamp(GetEndTime());
            // Stores the whole frame collection as one record with the current end time.
            record.SetBeacons(frames);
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
            // Export runs only after this dialog returns Yes, read back through the static
            // MessageDialog.GetResult; the path PromptSavePath returns is discarded here.
            MessageDialog dialog = new MessageDialog(DialogKind.ReportDataNotAvailable, StringTable.aca(1626845468), StringTable.aca(1626845543));
            dialog.Owner = MainWindow2.GetCurrent();
            dialog.ShowDialog();

            if (MessageDialog.GetResult() == ConfirmResult.Yes)
            {
                PromptSavePath();
            }
        }
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }

    /// <summary>
    /// Returns null on a successful export, on cancel and after a caught exception; it returns the
    /// chosen file name only when the export window reports something other than Success.
    /// </summary>
    public string PromptSavePath()
    {
        try
        {
            DateTime recordDate = GetStartTime();
            string datePart = recordDate.ToLongDateString();
            string separator = StringTable.aca(1626857115);
            recordDate = GetStartTime();
            string fc = datePart + separator + recordDate.ToLongTimeString();
            // Every character that is invalid in file names becomes '-', so a long time such as
            // "10:30:00" turns into "10-30-00".
            fc = System.IO.Path.GetInvalidFileNameChars().Aggregate(fc, (current, c) => current.Replace(c, '-'));
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.FileName = fc;
            sfd.DefaultExt = StringTable.aca(1626863020);

            // The filter list depends on the activation level; levels other than 0, 1 and 2 leave
            // Filter unset.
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

            // These extension adjustments run whether or not the user confirmed the dialog; the
            // comparison lowercases only the chosen name.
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
                // FilterIndex is 1-based, so the flag is true only when the second filter entry
                // was chosen.
                ExportWindow exportWindow = new ExportWindow(sfd.FileName, sfd.FilterIndex == 2);
                exportWindow.Owner = MainWindow2.GetCurrent();
                exportWindow.ShowDialog();
                SaveOutcome exportResult = ExportWindow.LastOutcome();

                if (exportResult == SaveOutcome.Success)
                {
                    MessageDialog mess = new MessageDialog(DialogKind.ReportGenerated, StringTable.aca(1626845353), StringTable.aca(1626845373));
                    mess.Owner = MainWindow2.GetCurrent();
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

    /// <summary>
    /// GetDC with a null window handle gets the whole screen's device context, which is released in
    /// finally even if the query throws. Dividing by 96 gives the scale, so 144 pixels per inch
    /// yields 1.5.
    /// </summary>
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

    /// <summary>
    /// The resize frame plus padded border is in physical pixels; dividing by the scale converts it
    /// to WPF units. For example, 4 + 4 = 8 pixels at scale 1.5 gives about 5.33 on each side.
    /// </summary>
    public static System.Windows.Thickness GetDpiThickness()
    {
        float scaleX = GetScale(DeviceCap.LOGPIXELSX);
        float scaleY = GetScale(DeviceCap.LOGPIXELSY);
        int frameWidth = GetSystemMetrics(SystemMetric.CXSIZEFRAME);
        int frameHeight = GetSystemMetrics(SystemMetric.CYSIZEFRAME);
        // Only one padded-border metric is read, and it is added to both the width and the height.
        int paddedBorder = GetSystemMetrics(SystemMetric.SM_CXPADDEDBORDER);

        frameWidth += paddedBorder;
        frameHeight += paddedBorder;

        float horizontal = frameWidth / scaleX;
        float vertical = frameHeight / scaleY;
        // Thickness takes left, top, right, bottom, so the horizontal value goes on both sides and
        // the vertical value on top and bottom.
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

    /// <summary>
    /// Index values passed to GetDeviceCaps.
    /// </summary>
    public enum DeviceCap
    {
        LOGPIXELSX = 88,
        LOGPIXELSY = 90
    }

    /// <summary>
    /// Index values passed to GetSystemMetrics.
    /// </summary>
    public enum SystemMetric
    {
        CXSIZEFRAME = 32,
        CYSIZEFRAME = 33,
        SM_CXPADDEDBORDER = 92
    }
    #endregion Others 
}
