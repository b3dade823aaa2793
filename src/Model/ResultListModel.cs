/*
 * Groups small WPF helpers that share global state through WinFiApp and log exceptions there
 * instead of throwing. Two observable models raise change notifications for bindings. SourceHelper
 * reads the current view state to reload a file-backed capture and to choose message keys for a
 * capture. WindowTracker is a singleton that keeps two lists: Layouts, filled by Register and
 * pruned when a window closes, and Selected_Layouts, which UpdateHover fills from the cursor
 * position and ApplyTabs reads and then clears. A converter grades a signal value against profile
 * thresholds, and ElementVisibility tests an element's bounds against the DockPanel_Cartographer
 * canvas.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using WinFi;
using WinFi.Shared.MVVM;
using SharpPcap;
using System.Windows.Threading;
using System.Windows.Interop;
using System.IO;
using Spectrum.Views;

/// <summary>
/// Holds a bindable collection of OverlayLabel items. The constructor creates an empty collection,
/// so List is not null unless a caller assigns null. Replacing the whole collection raises
/// PropertyChanged for List on every set, even when the same instance is assigned again, while
/// changes inside the collection are reported by ObservableCollection itself.
/// </summary>
public sealed class ResultListModel : NotifyBase
{
    private ObservableCollection<OverlayLabel> _List;

    #region Constructor
    public ResultListModel()
    {
        List = new ObservableCollection<OverlayLabel>();
    }
    #endregion

    //Properties
    public ObservableCollection<OverlayLabel> List
    {
        get { return _List; }
        set
        {
            _List = value;
            OnPropertyChanged(nameof(List));
        }
    }
}

public sealed class SourceHelper
{
    #region Constructor
    public SourceHelper()
    {
    }
    #endregion

    #region Constants
    /// <summary>
    /// Module tag passed to WinFiApp.LogException so logged exceptions from these helpers can be
    /// told apart.
    /// </summary>
    private static string ModuleName = "App_Util.cs";
    #endregion

    #region Methods
    /// <summary>
    /// Reloads only when the given record names the folder of the file currently being played; for
    /// any other record, or when no file provider is active, nothing happens. The name comparison
    /// itself lives in IsCurrentFolder.
    /// </summary>
    public static void OpenFolder(ScanRecord File)
    {
        try
        {
            bool IsLoaded = IsCurrentFolder(File);
            if (IsLoaded == true)
            {
                ReloadCurrent();
            }
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
    }

    /// <summary>
    /// Guards against a missing view state or a missing Current provider before delegating;
    /// ReloadCurrent then checks the view state again and additionally requires a file provider.
    /// </summary>
    public static void OpenCurrent()
    {
        try
        {
            bool IsNull = WinFiApp.GetViewState() == null;
            if (IsNull == true)
            {
                return;
            }
            bool IsNull1 = WinFiApp.GetViewState().Current == null;
            if (IsNull1 == true)
            {
                return;
            }
            ReloadCurrent();
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
    }

    /// <summary>
    /// Acts only when the active provider type is File; for device or other providers it returns
    /// quietly. Load_Summary runs first and ReleaseReader on the current ScanFilePlayer runs
    /// second, so the summary load happens before the reader is released. Any exception from either
    /// call is logged and swallowed.
    /// </summary>
    public static void ReloadCurrent()
    {
        try
        {
            bool IsNull = WinFiApp.GetViewState() == null;
            if (IsNull == true)
            {
                return;
            }
            bool NotPackets = WinFiApp.GetViewState().Provider_Type != ProviderKind.File;
            if (NotPackets == true)
            {
                return;
            }
            WinFiApp.GetViewState().Load_Summary();
            (WinFiApp.GetViewState().Current as ScanFilePlayer).ReleaseReader();
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
    }

    /// <summary>
    /// Returns true only when a view state exists, its provider type is File, and the current
    /// player's File_Name equals the record's FolderName by ordinal string equality. Every other
    /// case, including an exception, returns false.
    /// </summary>
    public static bool IsCurrentFolder(ScanRecord File)
    {
        try
        {
            bool IsNull = WinFiApp.GetViewState() == null;
            if (IsNull == true)
            {
                return false;
            }
            bool NotPackets = WinFiApp.GetViewState().Provider_Type != ProviderKind.File;
            if (NotPackets == true)
            {
                return false;
            }
            bool IsSelected = (WinFiApp.GetViewState().Current as ScanFilePlayer).File_Name == File.FolderName;
            if (IsSelected == true)
            {
                return true;
            }
            return false;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
        return false;
    }

    /// <summary>
    /// Resolves a code and hands it to GetNameForCode. For file providers the code is Flag1 from
    /// the reader's profile record, read through the class that matches the file format; for device
    /// providers it comes from LicenseActivator.ActivationLevel2. A file in any other format, any
    /// other provider type, or an exception falls through to the fallback key "MSG_00031".
    /// </summary>
    public static string GetProviderName(WifiProviderModel Capture)
    {
        try
        {
            bool IsPacketFile = Capture.Provider_Type == ProviderKind.File;
            if (IsPacketFile == true)
            {
                bool IsWinFi_File = Capture.File_Provider_Type == CaptureFormat.WinFiPacket;
                if (IsWinFi_File == true)
                {
                    return GetNameForCode((Capture as CaptureFileItem).reader.GetProfileRecord().Flag1);
                }
                bool IsPCAPNG_File = Capture.File_Provider_Type == CaptureFormat.PCAPNG;
                if (IsPCAPNG_File == true)
                {
                    return GetNameForCode((Capture as PcapngFileViewModel).reader.GetProfileRecord().Flag1);
                }
            }
            else
            {
                bool IsCaptured = Capture.Provider_Type == ProviderKind.Device;
                if (IsCaptured == true)
                {
                    return GetNameForCode(LicenseActivator.ActivationLevel2());
                }
            }

        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
        return "MSG_00031";
    }

    /// <summary>
    /// Maps a numeric code to a message key: 0 gives "MSG_00163", 1 gives "MSG_00165", 2 gives
    /// "MSG_00164". Any other value, such as 3 or -1, returns the same fallback key that
    /// GetProviderName uses.
    /// </summary>
    public static string GetNameForCode(int Capture_Type)
    {
        try
        {
            if (Capture_Type == 0)
            {
                return "MSG_00163";
            }
            if (Capture_Type == 1)
            {
                return "MSG_00165";
            }
            if (Capture_Type == 2)
            {
                return "MSG_00164";
            }
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
        return "MSG_00031";
    }

    /// <summary>
    /// Starts from the fallback key and overwrites it only on a recognised path, so an unmatched
    /// provider type or an exception still returns "MSG_00031".
    /// </summary>
    public static string GetStatusText(WifiProviderModel Capture)
    {
        string Status_Text = "MSG_00031";
        CaptureFileItem File;
        Filter Item;
        try
        {
            bool IsPacketFile = Capture.Provider_Type == ProviderKind.File;
            if (IsPacketFile == true)
            {
                bool IsWinFi_File = Capture.File_Provider_Type == CaptureFormat.WinFiPacket;
                if (IsWinFi_File == true)
                {
                    File = Capture as CaptureFileItem;
                    bool NotNull = File != null;
                    if (NotNull == true)
                    {
                        // The compressed flag picks between the two keys; the reader's
                        // Uncompressed and Compressed counters are passed as the format arguments
                        // in both cases.
                        bool IsCompressed = File.Is_Compressed;
                        if (IsCompressed == true)
                        {
                            // The reader's filter is fetched once for each argument, so GetFilter
                            // is called twice here.
                            Status_Text = string.Format("MSG_00162", File.reader.GetFilter().Uncompressed, File.reader.GetFilter().Compressed);
                        }
                        else
                        {
                            Status_Text = string.Format("MSG_00166", File.reader.GetFilter().Uncompressed, File.reader.GetFilter().Compressed);
                        }
                    }
                }
                else
                {
                    bool IsPCAPNG_File = Capture.File_Provider_Type == CaptureFormat.PCAPNG;
                    if (IsPCAPNG_File == true)
                    {
                        // PCAPNG files get a fixed key with no format arguments.
                        Status_Text = "MSG_00217";
                    }
                }
            }
            else
            {
                bool IsCaptured = Capture.Provider_Type == ProviderKind.Device;
                if (IsCaptured == true)
                {
                    // For a live device there is no reader, so a freshly constructed Filter
                    // supplies the Uncompressed and Compressed arguments.
                    Item = new Filter();
                    // The choice of key comes from the archive ZIP setting rather than from a file
                    // flag.
                    bool IsZip = WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP;
                    if (IsZip == true)
                    {
                        Status_Text = string.Format("MSG_00162", Item.Uncompressed, Item.Compressed);
                    }
                    else
                    {
                        Status_Text = string.Format("MSG_00166", Item.Uncompressed, Item.Compressed);
                    }
                }
            }

        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
        return Status_Text;
    }
    #endregion
}

/// <summary>
/// Singleton that tracks registered overlay windows and decides which one is under the cursor.
/// Selected_Layouts is shared between UpdateHover, which adds and removes entries, and ApplyTabs,
/// which acts on them and then clears the list.
/// </summary>
public sealed class WindowTracker
{
    /// <summary>
    /// Every registered window, without duplicates; entries leave this list when their window
    /// raises Closed.
    /// </summary>
    private List<IPointerOverlay> Layouts;
    /// <summary>
    /// Windows other than the current one that reported CanShowAt for the cursor on an earlier
    /// UpdateHover call.
    /// </summary>
    private List<IPointerOverlay> Selected_Layouts;
    private WindowTracker()
    {
        Layouts = new List<IPointerOverlay>();
        Selected_Layouts = new List<IPointerOverlay>();
    }
    private static string ModuleName = "Layout_Manager.cs";
    /// <summary>
    /// Passed as the flag argument to EventLogger.GetAncestor when walking up from a window handle.
    /// </summary>
    private const uint GA_ROOT = 2;
    private static readonly WindowTracker Instance = new WindowTracker();

    public static WindowTracker GetInstance()
    {
        WindowTracker Output = Instance;
        return Output;
    }

    /// <summary>
    /// Unregisters a window when it closes so the tracker stops testing it; a sender that is not a
    /// ConfigWindowBase is ignored, and any exception is silently discarded.
    /// </summary>
    private void Window_Closed(object sender, EventArgs e)
    {
        try
        {
            ConfigWindowBase Layout = sender as ConfigWindowBase;
            bool NotNull = Layout != null;
            if (NotNull == true)
            {
                Unregister((IPointerOverlay)Layout);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Adds a window once and subscribes to its Closed event; a second Register of the same
    /// instance does nothing, so the handler is attached only once. The cast requires the overlay
    /// to be a ConfigWindowBase, and any exception here is swallowed without logging.
    /// </summary>
    public void Register(IPointerOverlay Layout)
    {
        try
        {
            bool NotExist = !Layouts.Contains(Layout);
            if (NotExist == true)
            {
                Layouts.Add(Layout);
                ((ConfigWindowBase)Layout).Closed += Window_Closed;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Removes the window if present; an unknown window is ignored.
    /// </summary>
    public void Unregister(IPointerOverlay Layout)
    {
        try
        {
            bool Exist = Layouts.Contains(Layout);
            if (Exist == true)
            {
                Layouts.Remove(Layout);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Reads the screen cursor position and updates which registered windows sit under it, skipping
    /// the current window itself. A null window or a failed cursor read returns without changing
    /// any state.
    /// </summary>
    public void UpdateHover(IPointerOverlay Current_Layout)
    {
        try
        {
            IPointerOverlay Selected_Item;
            Point Mouse_Screen_Point;
            bool IsNull = Current_Layout == null;
            if (IsNull == true)
            {
                return;
            }
            EventLogger.POINT Mouse_Pos = default(EventLogger.POINT);
            bool IsMouseGet = EventLogger.GetCursorPos(ref Mouse_Pos);
            if (IsMouseGet == false)
            {
                return;
            }
            Mouse_Screen_Point = new Point(Mouse_Pos.X, Mouse_Pos.Y);
            // Windows newly under the cursor join Selected_Layouts; a window that was selected but
            // is no longer under the cursor is dropped, hidden with Hide2, and the current
            // window's opacity is reset to 1.
            foreach (IPointerOverlay Item in Layouts)
            {
                bool IsItemEquals = Current_Layout.Equals(Item);
                if (IsItemEquals == true)
                {
                    continue;
                }
                bool IsSelected = Item.CanShowAt(Mouse_Screen_Point);
                if (IsSelected == true)
                {
                    bool CanAdd = !Selected_Layouts.Contains(Item);
                    if (CanAdd == true)
                    {
                        Selected_Layouts.Add(Item);
                    }
                    continue;
                }
                bool IsRemoved = Selected_Layouts.Contains(Item);
                if (IsRemoved == true)
                {
                    Selected_Layouts.Remove(Item);
                    ((ConfigWindowBase)Current_Layout).Opacity = 1;
                    Item.Hide2();
                }
            }
            // With candidates present, only one is shown: the one whose handle equals the root
            // reached by walking up from the current window.
            bool CanProceed = Selected_Layouts.Count > 0;
            if (CanProceed == true)
            {
                Selected_Item = null;
                bool IsFound = false;
                // Uses the current window's handle; the first GetAncestor call yields its root,
                // which is then compared with each selected window's handle.
                IntPtr Handle = new WindowInteropHelper((ConfigWindowBase)Current_Layout).Handle;
                IntPtr Root_Handle = EventLogger.GetAncestor(Handle, GA_ROOT);
                while (Root_Handle != IntPtr.Zero)
                {
                    foreach (ConfigWindowBase Item in Selected_Layouts)
                    {
                        IntPtr Item_Handle = new WindowInteropHelper(Item).Handle;
                        bool Is_Equal = Root_Handle == Item_Handle;
                        if (Is_Equal == true)
                        {
                            Selected_Item = (IPointerOverlay)Item;
                            ((IPointerOverlay)Item).Show2();
                            IsFound = true;
                            break;
                        }
                    }
                    bool Can_Break = IsFound == true;
                    if (Can_Break == true)
                    {
                        break;
                    }
                    // Walks one step further up; when GetAncestor returns the same handle, the
                    // walk is set to zero and the loop ends, so it cannot spin on a root that is
                    // its own ancestor.
                    IntPtr Next_Handle = EventLogger.GetAncestor(Root_Handle, GA_ROOT);
                    Root_Handle = Next_Handle == Root_Handle ? IntPtr.Zero : Next_Handle;
                }
                bool HasSelection = Selected_Item != null;
                if (HasSelection == true)
                {
                    // Hides every other selected window so at most one shows at a time.
                    foreach (ConfigWindowBase Item in Selected_Layouts)
                    {
                        bool IsOther = !Selected_Item.Equals(Item);
                        if (IsOther == true)
                        {
                            ((IPointerOverlay)Item).Hide2();
                        }
                    }
                    // CanHideAt on the shown window sets the current window to half opacity (0.5);
                    // otherwise it is fully opaque (1). Both paths give the current window focus
                    // again.
                    bool CanDrop = Selected_Item.CanHideAt(Mouse_Screen_Point);
                    if (CanDrop == true)
                    {
                        ((ConfigWindowBase)Current_Layout).Opacity = 0.5;
                        ((ConfigWindowBase)Current_Layout).Focus();
                    }
                    else
                    {
                        ((ConfigWindowBase)Current_Layout).Opacity = 1;
                        ((ConfigWindowBase)Current_Layout).Focus();
                    }
                }
            }
            else
            {
                // The local's name is inverted: the branch runs when the current window is not
                // visible, restoring full opacity and focus.
                bool IsVisible = !((ConfigWindowBase)Current_Layout).IsVisible;
                if (IsVisible == true)
                {
                    ((ConfigWindowBase)Current_Layout).Opacity = 1;
                    ((ConfigWindowBase)Current_Layout).Focus();
                }
            }
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
    }

    /// <summary>
    /// Applies the candidates from UpdateHover at the cursor position. Every selected window is
    /// hidden afterwards, and Selected_Layouts is cleared, so a later call starts with no
    /// candidates until UpdateHover runs again.
    /// </summary>
    public void ApplyTabs(IPointerOverlay Current_Layout)
    {
        try
        {
            DetachedWindow Detached;
            MainWindow2 Main_Window;
            Point Mouse_Screen_Point;
            DetachedWindow Target_Window;
            bool IsNull = Current_Layout == null;
            if (IsNull == true)
            {
                return;
            }
            EventLogger.POINT Mouse_Pos = default(EventLogger.POINT);
            bool IsMouseGet = EventLogger.GetCursorPos(ref Mouse_Pos);
            if (IsMouseGet == false)
            {
                return;
            }
            Mouse_Screen_Point = new Point(Mouse_Pos.X, Mouse_Pos.Y);
            foreach (IPointerOverlay Item in Selected_Layouts)
            {
                // Only a window reporting CanHideAt for the cursor receives tabs, and that also
                // closes the current window. A window that fails the test is just hidden.
                bool IsSelected = Item.CanHideAt(Mouse_Screen_Point);
                if (IsSelected == true)
                {
                    Detached = Current_Layout as DetachedWindow;
                    bool NotNull = Detached != null;
                    if (NotNull == true)
                    {
                        // The exact runtime type decides the target; subclasses of MainWindow2 or
                        // DetachedWindow match neither branch.
                        bool IsMain = Item.GetType() == typeof(MainWindow2);
                        if (IsMain == true)
                        {
                            Main_Window = (MainWindow2)Item;
                            bool HasMain = Main_Window != null;
                            if (HasMain == true)
                            {
                                // The flyout and main-window tests are independent, so if the
                                // cursor satisfies both, the tabs are passed to LoadTabs and then
                                // again to AddTabsToHost. Both calls receive the source window's
                                // tab list and its current tab.
                                bool IsOverFlyout = Detached.IsOverFlyout(Mouse_Screen_Point);
                                if (IsOverFlyout == true)
                                {
                                    Main_Window.GetInstanceRef().LoadTabs(Detached.GetViewModel().TabHost.GetTabState().Tabs, Detached.GetViewModel().TabHost.GetTabState().CurrentTab);
                                }
                                bool IsOverMain = Detached.IsOverMainWindow(Mouse_Screen_Point);
                                if (IsOverMain == true)
                                {
                                    Main_Window.GetInstanceRef().AddTabsToHost(Detached.GetViewModel().TabHost.GetTabState().Tabs, Detached.GetViewModel().TabHost.GetTabState().CurrentTab);
                                }
                            }
                        }
                        else
                        {
                            bool IsDetached = Item.GetType() == typeof(DetachedWindow);
                            if (IsDetached == true)
                            {
                                Target_Window = (DetachedWindow)Item;
                                bool HasTarget = Target_Window != null;
                                if (HasTarget == true)
                                {
                                    // Moves the source window's tabs and current tab into another
                                    // detached window's view model.
                                    Target_Window.GetViewModel().AddTabs(Detached.GetViewModel().TabHost.GetTabState().Tabs, Detached.GetViewModel().TabHost.GetTabState().CurrentTab);
                                }
                            }
                        }
                    }
                    ((DetachedWindow)Current_Layout).CloseWindow();
                }
                // Runs for every selected window, whether or not it received tabs.
                Item.Hide2();
            }
            Selected_Layouts.Clear();
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
    }
}

/// <summary>
/// One-way WPF converter that turns a WiFi_Model's AvgSNR into a grade string through Check_Level
/// with the "MSG_00158" name. A value that is null or not a WiFi_Model throws when AvgSNR is read,
/// and that exception is logged and yields an empty string.
/// </summary>
public sealed class SnrToQualityConverter : IValueConverter
{
    #region Constructor
    public SnrToQualityConverter()
    {

    }
    #endregion

    #region Constants
    private static string ModuleName = "WinFi_AvgTooltipValue.cs";
    #endregion

    #region Methods
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        WiFi_Model AP;
        try
        {
            AP = value as WiFi_Model;
            return Check_Level("MSG_00158", AP.AvgSNR);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Converting back is not supported, so bindings using this converter must be one-way.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Picks a threshold row from the name (index 0 to 3, or 0 when no name matches), normalises
    /// the value, and grades it against the thresholds of the profile for the current display mode.
    /// </summary>
    private string Check_Level(string Name, double Value)
    {
        try
        {
            int Index = 0;
            bool IsSNR = Name == "MSG_00007";
            if (IsSNR == true)
            { Index = 0; }
            bool IsNoise = Name == "MSG_00158";
            if (IsNoise == true)
            { Index = 1; }
            bool IsRSSI = Name == "MSG_00196";
            if (IsRSSI == true)
            { Index = 2; }
            bool IsNSR = Name == "MSG_00182";
            if (IsNSR == true)
            { Index = 3; }
            // A negative value becomes 100 minus its magnitude, so -70 becomes 30, while 0 and
            // positive values pass through unchanged.
            Value = Value < 0 ? 100 - System.Math.Abs(Value) : Value;
            // For the "MSG_00007" name the scale is then flipped: 30 becomes 70.
            bool IsReverse = Name == "MSG_00007";
            if (IsReverse == true)
            {
                Value = 100 - Value;
            }
            // Each threshold is read through the full settings chain, so the profile is resolved
            // six times; the profile key is the current display mode and the row is Index.
            double Excellent_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Excellent_Start;
            double Good_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Good_Start;
            double Good_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Good_End;
            double Weak_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Weak_Start;
            double Weak_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Weak_End;
            double Poor_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Index].Poor_Start;
            // For these two names a higher value is worse: above Poor_Start is graded first, then
            // the Weak and Good ranges, each open below and closed above.
            bool IsEqual1 = Name == "MSG_00007";
            if (IsEqual1 == true)
            {
                bool IsPoor = Value > Poor_Start;
                if (IsPoor == true)
                {
                    return "MSG_00012";
                }
                bool IsWeak = Value > Weak_Start && Value <= Weak_End;
                if (IsWeak == true)
                {
                    return "MSG_00008";
                }
                bool IsGood = Value > Good_Start && Value <= Good_End;
                if (IsGood == true)
                {
                    return "MSG_00009";
                }
                return "MSG_00006";
            }
            bool IsEqual2 = Name == "MSG_00182";
            if (IsEqual2 == true)
            {
                bool IsPoor = Value > Poor_Start;
                if (IsPoor == true)
                {
                    return "MSG_00012";
                }
                bool IsWeak = Value > Weak_Start && Value <= Weak_End;
                if (IsWeak == true)
                {
                    return "MSG_00008";
                }
                bool IsGood = Value > Good_Start && Value <= Good_End;
                if (IsGood == true)
                {
                    return "MSG_00009";
                }
                return "MSG_00006";
            }
            else
            {
                // For every other name a lower value is worse, and each range is open above and
                // closed below. For example, with Poor_Start 20, Weak_Start 40, Weak_End 20,
                // Good_Start 60 and Good_End 40, a value of 40 is neither below 20 nor below 40,
                // but it is below 60 and at least 40, so the Good string is returned.
                bool IsPoor = Value < Poor_Start;
                if (IsPoor == true)
                {
                    return StringTable.Get(1626813802);
                }
                bool IsWeak = Value < Weak_Start && Value >= Weak_End;
                if (IsWeak == true)
                {
                    return StringTable.Get(1626813799);
                }
                bool IsGood = Value < Good_Start && Value >= Good_End;
                if (IsGood == true)
                {
                    return StringTable.Get(1626813808);
                }
                // Returned when no lower range matched.
                return StringTable.Get(1626813773);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    #endregion
}

/// <summary>
/// Bindable search text that raises PropertyChanged only when the new value differs by ordinal
/// string comparison, so assigning an equal string does not notify.
/// </summary>
public sealed class SearchTextModel : NotifyBase
{
    #region Fields
    private string _Text;
    #endregion

    #region Constructor
    public SearchTextModel()
    {

    }
    #endregion

    //Properties
    public string Text
    {
        get { return _Text; }
        set
        {
            bool IsChanged = _Text != value;
            if (IsChanged == true)
            {
                _Text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
    }
}

/// <summary>
/// Tests whether a UI element currently overlaps the cartographer canvas.
/// </summary>
internal sealed class ElementVisibility
{
    #region Constructor
    public ElementVisibility()
    {
    }
    #endregion

    #region Constants
    private static string ModuleName = "Canvas_Verification.cs";
    #endregion

    #region Methods
    /// <summary>
    /// A null or invisible element returns false at once. Otherwise both bounds are read on the
    /// application dispatcher, and the result is true only when the rectangles intersect; any
    /// exception also returns false.
    /// </summary>
    public static bool IsOnScreen(UIElement Item)
    {
        try
        {
            bool IsNull = Item == null;
            if (IsNull == true)
            {
                return false;
            }
            bool IsNotVisible = Item.IsVisible == false;
            if (IsNotVisible == true)
            {
                return false;
            }
            Rect Item_Bound = default(Rect), Canvas_Bound = default(Rect);
            // Invoke is synchronous, so both locals are assigned before the intersection test
            // runs; the work is queued at Background priority on the UI thread.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
            {
                Item_Bound = Item.VisualBounds();
                Canvas_Bound = DockPanel_Cartographer.Canvas.VisualBounds();
            }));
            return Item_Bound.IntersectsWith(Canvas_Bound);
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(ModuleName, WinFiApp.GetCallerName(), Ex);
        }
        return false;
    }
    #endregion
}
