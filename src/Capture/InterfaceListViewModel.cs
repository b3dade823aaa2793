/*
 * Keeps the list of capture sources that a WPF view binds to, and forwards the selected source's
 * events and state to subscribers. LoadItems rebuilds Items in a fixed order: local adapters,
 * stored SSH capture configs, the flagged SSH monitor configs, auto-detected SSH hosts, then three
 * fixed command entries. Current is the selected source, and the pass-through properties and the
 * Start/Stop/Step methods all act on it, falling back to defaults when it is null. Adapter arrival
 * and removal, network changes and theme refreshes are queued onto the WPF dispatcher, because
 * Items is an ObservableCollection that bound views read. Saved settings are shared state: the
 * selected interface GUID and the SSHConfigs list are both read and changed here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Spectrum.Views;
using WinFi.Native.Windows.Win32.NetworkWatcher;
using WinFi.Provider;
using WinFi.Shared.MVVM;
using WinFi.helper;

public sealed partial class InterfaceListViewModel : NotifyBase
{
    /// <summary>
    /// Log source passed to every LogException and LogMessage call in this class.
    /// </summary>
    private static string Log = StringTable.aca(1626846064);

    #region Events

    /// <summary>
    /// Signatures of the six events below. Each event is private and can only be reached through
    /// its Add/Remove method pair.
    /// </summary>
    public delegate void ItemActivatedHandler(WifiProviderModel Item);
    public delegate void GuidAddedHandler(string GUID);
    public delegate void CurrentChangedHandler(WifiProviderModel Item);
    public delegate void StateChangedHandler(ProviderKind Provider, DeviceProviderType Device, CaptureFormat Format, ProviderState State);
    public delegate void GuidRemovedHandler(string GUID);
    public delegate void ItemsChangedHandler(ObservableCollection<BeaconInfo> Beacons);

    /// <summary>
    /// Private events, so only this class can raise them. Outside code subscribes through the
    /// Add/Remove methods that follow.
    /// </summary>
    private event StateChangedHandler StateChanged;
    private event ItemsChangedHandler ItemsChanged;
    private event GuidAddedHandler GuidAdded;
    private event GuidRemovedHandler GuidRemoved;
    private event CurrentChangedHandler CurrentChanged;
    private event ItemActivatedHandler ItemActivated;

    /// <summary>
    /// Each Add/Remove pair uses plain delegate += and -=. Adding the same handler twice makes it
    /// run twice, and a remove takes off one instance.
    /// </summary>
    public void AddStateChanged(StateChangedHandler Handler)
    {
        StateChanged += Handler;
    }

    public void RemoveStateChanged(StateChangedHandler Handler)
    {
        StateChanged -= Handler;
    }

    public void AddItemsChanged(ItemsChangedHandler Handler)
    {
        ItemsChanged += Handler;
    }

    public void RemoveItemsChanged(ItemsChangedHandler Handler)
    {
        ItemsChanged -= Handler;
    }

    public void AddGuidAdded(GuidAddedHandler Handler)
    {
        GuidAdded += Handler;
    }

    public void RemoveGuidAdded(GuidAddedHandler Handler)
    {
        GuidAdded -= Handler;
    }

    public void AddGuidRemoved(GuidRemovedHandler Handler)
    {
        GuidRemoved += Handler;
    }

    public void RemoveGuidRemoved(GuidRemovedHandler Handler)
    {
        GuidRemoved -= Handler;
    }

    public void AddCurrentChanged(CurrentChangedHandler Handler)
    {
        CurrentChanged += Handler;
    }

    public void RemoveCurrentChanged(CurrentChangedHandler Handler)
    {
        CurrentChanged -= Handler;
    }

    public void AddItemActivated(ItemActivatedHandler Handler)
    {
        ItemActivated += Handler;
    }

    public void RemoveItemActivated(ItemActivatedHandler Handler)
    {
        ItemActivated -= Handler;
    }

    /// <summary>
    /// These three overloads let the current item's ListUpdated, ProviderChanged and Initialized
    /// handlers be relayed as StateChanged, ItemsChanged and ItemActivated. The compiler picks the
    /// overload that matches each delegate type in SubscribeItemEvents.
    /// </summary>
    private void ForwardProviderEvent(ProviderKind Provider, DeviceProviderType Device, CaptureFormat Format, ProviderState State)
    {
        StateChanged?.Invoke(Provider, Device, Format, State);
    }

    private void ForwardProviderEvent(ObservableCollection<BeaconInfo> Beacons)
    {
        ItemsChanged?.Invoke(Beacons);
    }

    private void ForwardProviderEvent(WifiProviderModel Item)
    {
        ItemActivated?.Invoke(Item);
    }

    #endregion

    #region Setter&Getter

    /// <summary>
    /// The properties in this region read through to Current. When Current is null, each one
    /// returns a default (null, false, 0 or a fixed enum member) so bindings never throw.
    /// </summary>
    public string GUID
    {
        get
        {
            if (Current == null)
                return null;
            return Current.Guid;
        }
    }

    public string Name
    {
        get
        {
            if (Current == null)
                return null;
            return Current.Name;
        }
        set
        {
            if (Current != null)
                Current.Name = value;
        }
    }

    public string Description
    {
        get
        {
            if (Current == null)
                return null;
            return Current.Description;
        }
    }

    public string HashCode_List
    {
        // Returns string.Empty rather than null when nothing is selected, unlike the other string
        // properties.
        get
        {
            if (Current == null)
                return string.Empty;
            return Current.HashCode_List;
        }
    }

    /// <summary>
    /// Yields a MAC only when Current is a Device provider of LAN type. It returns null for every
    /// other source.
    /// </summary>
    public string Connected_MAC
    {
        get
        {
            if (Current == null)
                return null;

            if (Current.Provider_Type != ProviderKind.Device)
                return null;
            if (Current.Device_Provider_Type != DeviceProviderType.LAN)
                return null;

            return Current.Connected_MAC;
        }
    }

    public bool Is_Ready
    {
        get
        {
            if (Current == null)
                return false;
            return Current.Is_Ready;
        }
    }

    public bool Is_Playing
    {
        get
        {
            if (Current == null)
                return false;
            return Current.Is_Playing;
        }
    }

    public int Radio_Count
    {
        get
        {
            if (Current == null)
                return 0;
            return Current.Radio_Count;
        }
    }

    public long Scan_Count
    {
        get
        {
            if (Current == null)
                return 0;
            return Current.Scan_Count;
        }
    }

    public long Frame_Count
    {
        get
        {
            if (Current == null)
                return 0;
            return Current.Frame_Count;
        }
    }

    public ProviderKind Provider_Type
    {
        get
        {
            // With no selection the provider kind reports Interface.
            if (Current == null)
                return ProviderKind.Interface;
            return Current.Provider_Type;
        }
    }

    public DeviceProviderType Device_Provider_Type
    {
        get
        {
            // With no selection the device type reports the enum member shown here, not a neutral
            // value.
            if (Current == null)
                return DeviceProviderType.Ruckus_One;
            return Current.Device_Provider_Type;
        }
    }

    /// <summary>
    /// Provider_Type already returns Interface when Current is null, so a null Current yields null
    /// here. For Device kinds, Current is cast to AdapterCapture to reach its recorder.
    /// </summary>
    public RecorderBase Recorder
    {
        get
        {
            if (Provider_Type != ProviderKind.Device)
                return null;
            return (Current as AdapterCapture).Record_Provider;
        }
    }

    /// <summary>
    /// Only File-kind sources have a scan position. Reads return 0 for any other source, and writes
    /// are ignored for them.
    /// </summary>
    public int Current_Scan_Index
    {
        get 
        {
            if (Current == null)
                return 0;
            if (Current.Provider_Type != ProviderKind.File)
                return 0; 
            return (Current as ScanFilePlayer).Current_Scan_Index;
        }
        set 
        {
            if (Current != null)
            {
                if (Current.Provider_Type == ProviderKind.File)
                    (Current as ScanFilePlayer).Current_Scan_Index = value;
            }
        }
    }

    /// <summary>
    /// Returns the file player's packet index list, or null when no File-kind source is selected.
    /// </summary>
    public List<PacketIndexEntry> Scan_Index_List
    {
        get
        {
            if (Current == null)
                return null;
            if (Current.Provider_Type != ProviderKind.File)
                return null; 
            return (Current as ScanFilePlayer).Scan_Index_List;
        }
    }

    #endregion

    #region ManagedFunctions

    /// <summary>
    /// Call this after Current is set, as SelectInterface does. It attaches the relays, then lets
    /// the item run OnCreated and refreshes the enabled state of the fixed entries.
    /// </summary>
    public void SubscribeItemEvents()
    {
        if (Current == null)
            return;

        // Each new delegate targets this instance's ForwardProviderEvent overload. That equality
        // is what lets UnsubscribeItemEvents remove them later with freshly built delegates.
        Current.AddListUpdatedHandler(new WifiProviderModel.ListUpdatedHandler(ForwardProviderEvent));
        Current.AddProviderChangedHandler(new WifiProviderModel.ProviderChangedHandler(ForwardProviderEvent));
        Current.AddInitializedHandler(new WifiProviderModel.InitializedHandler(ForwardProviderEvent));

        // Handlers are attached before OnCreated, so events the item raises during creation still
        // reach subscribers.
        Current.OnCreated();
        UpdateItemEnabledState();
    }

    /// <summary>
    /// Must run while Current still points at the old item. SelectInterface and Shutdown call it
    /// before changing or dropping the selection.
    /// </summary>
    public void UnsubscribeItemEvents()
    {
        if (Current == null)
            return;

        // OnUnloaded runs before the relays are detached, so anything it raises is still
        // forwarded.
        Current.OnUnloaded();

        // Delegates built from the same method and target compare equal, so these new instances
        // remove the ones added in SubscribeItemEvents.
        Current.RemoveListUpdatedHandler(new WifiProviderModel.ListUpdatedHandler(ForwardProviderEvent));
        Current.RemoveProviderChangedHandler(new WifiProviderModel.ProviderChangedHandler(ForwardProviderEvent));
        Current.RemoveInitializedHandler(new WifiProviderModel.InitializedHandler(ForwardProviderEvent));
    }

    /// <summary>
    /// Activates the selected source, then re-evaluates the fixed entries, since whether they are
    /// enabled depends on Current.Is_Playing.
    /// </summary>
    public void StartCurrentItem()
    {
        if (Current == null)
            return;

        Current.OnActivated();
        UpdateItemEnabledState();
    }

    /// <summary>
    /// Deactivates the selected source and re-evaluates the fixed entries that are only enabled
    /// while nothing plays.
    /// </summary>
    public void StopCurrentItem()
    {
        if (Current == null)
            return;

        Current.OnDeactivated();
        UpdateItemEnabledState();
    }

    /// <summary>
    /// Forwards a single forward step to the selected source.
    /// </summary>
    public void StepCurrentItemForward()
    {
        if (Current == null)
            return;

        Current.OnStepForward();
    }

    /// <summary>
    /// Calls OnRefreshed on the selected source.
    /// </summary>
    public void StepCurrentItemBack()
    {
        if (Current == null)
            return;

        Current.OnRefreshed();
    }

    /// <summary>
    /// Passes the value to the source's SetScanInterval.
    /// </summary>
    public void SetScanIndex(int Item)
    {
        if (Current == null)
            return;

        Current.SetScanInterval(Item);
    }

    /// <summary>
    /// Only Device-kind sources can record. For them, OnActivated is called on the AdapterCapture
    /// cast of Current.
    /// </summary>
    public void StartRecorder()
    {
        if (Current == null)
            return;
        if (Provider_Type != ProviderKind.Device) 
            return;

        (Current as AdapterCapture).OnActivated();
    }

    /// <summary>
    /// The counterpart of StartRecorder: it calls StopRecording on Device-kind sources only.
    /// </summary>
    public void StopRecorder()
    {
        if (Current == null)
            return;
        if (Provider_Type != ProviderKind.Device)
            return;

        (Current as AdapterCapture).StopRecording();
    }

    #endregion

    #region Properties

    private WifiProviderModel current;
    /// <summary>
    /// A plain field wrapper that raises no PropertyChanged. Selection changes are announced
    /// through the CurrentChanged event in SelectInterface instead.
    /// </summary>
    public WifiProviderModel Current
    {
        get => current;
        set => current = value;
    }

    private ObservableCollection<WifiProviderModel> items;
    /// <summary>
    /// Reading Items first builds the list through LoadItems. Assigning it raises PropertyChanged
    /// so bindings pick up the new collection.
    /// </summary>
    public ObservableCollection<WifiProviderModel> Items
    {
        get
        {
            // Lazy build: the first read of Items triggers the full LoadItems pass.
            if (items == null)
                LoadItems();
            return items;
        }
        set
        {
            items = value;
            OnPropertyChanged(nameof(Items));
        }
    }

    /// <summary>
    /// Queues the first tint update, subscribes to app-wide refresh requests for later theme
    /// changes, and starts the network watcher.
    /// </summary>
    public void Initialize()
    {
        QueueTintRefresh();
        WinFiApp.AddRefreshRequested(new WinFiApp.UpdateHandler(UpdateAppearance));
        Network_Watcher_Init();
    }

    /// <summary>
    /// Unsubscribes from the current item, closes the adapter provider, and stops the watcher.
    /// </summary>
    public void Shutdown()
    {
        UnsubscribeItemEvents();

        // GetInterfaceProvider creates and subscribes a provider if none exists yet, so Close runs
        // on a provider in every case.
        if (GetInterfaceProvider() != null)
            GetInterfaceProvider().Close();

        Network_Watcher_Close();
    }

    /// <summary>
    /// Like Shutdown, but the adapter provider is left open.
    /// </summary>
    public void StopMonitoring()
    {
        UnsubscribeItemEvents();
        Network_Watcher_Close();
    }

    /// <summary>
    /// Builds a new watcher through the same path used in Initialize.
    /// </summary>
    public void RestartNetworkWatcher()
    {
        Network_Watcher_Init();
    }

    /// <summary>
    /// Created by Network_Watcher_Init. The value passed to its constructor is used as is.
    /// </summary>
    public NetworkWatcher Watcher;

    /// <summary>
    /// Failures to create or hook the watcher are logged and otherwise ignored, so the list still
    /// works without network change events.
    /// </summary>
    private void Network_Watcher_Init()
    {
        try
        {
            Watcher = new NetworkWatcher(5000);
            Watcher.ConnectionChanged += NetworkWatcher_ConnectionChanged;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Detaches the handler before Dispose so that no change event arrives during teardown.
    /// </summary>
    private void Network_Watcher_Close()
    {
        try
        {
            if (Watcher != null)
            {
                Watcher.ConnectionChanged -= NetworkWatcher_ConnectionChanged;

                Watcher.Dispose();
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Drops saved SSH configs that were auto-detected and sit at one of the two fixed addresses
    /// Is_AutoDetected tests, together with their list entries. The entry that is currently
    /// selected is kept, and so is its config.
    /// </summary>
    public void RemoveStaleSshConfigs()
    {
        try
        {
            if (WinFiApp.GetSettingsHost()?.GetSettings()?.SSHConfigs?.Count > 0)
            {
                List<SSH_Config> SSH_List = new List<SSH_Config>();

                // Candidates are copied to SSH_List first, so SSHConfigs can be changed later
                // without disturbing this enumeration.
                foreach (SSH_Config SSH in WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
                {
                    if (SSH.AutoDetected)
                    {
                        if (Is_AutoDetected(SSH))
                        {
                            SSH_List.Add(SSH);
                        }
                    }
                }

                if (Items != null)
                {
                    foreach (SSH_Config SSH in SSH_List)
                    {
                        // Items cannot change while it is being enumerated, so matches are
                        // gathered here and removed after the inner loop.
                        ObservableCollection<WifiProviderModel> Remove_Items = new ObservableCollection<WifiProviderModel>();
                        foreach (WifiProviderModel Node in Items)
                        {
                            if (Node.Guid == SSH.Guid)
                            {
                                // The selected source is never removed. Its config also stays,
                                // because the Remove below sits inside this test.
                                if (Current?.Guid != Node.Guid)
                                {
                                    Remove_Items.Add(Node);

                                    // The config is removed once, on the first non-current match,
                                    // and the break stops the search for this config.
                                    WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Remove(SSH);
                                    break;
                                }
                            }
                        }
                        foreach (WifiProviderModel Remove_Item in Remove_Items)
                        {
                            Items.Remove(Remove_Item);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion

    #region NetworkWatcher

    /// <summary>
    /// Raised by the watcher, typically off the UI thread. The change is only handled while
    /// WinFiApp.IsActive() is false.
    /// </summary>
    private void NetworkWatcher_ConnectionChanged(object sender, NetworkWatcherEventArgs e)
    {
        try
        {
            if (!WinFiApp.IsActive())
            {
                // Waits 500 ms on the calling thread before the work is queued.
                Thread.Sleep(500);

                // HandleConnectionChanged runs on the dispatcher at Background priority, after
                // pending input and render work.
                Application.Current.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            HandleConnectionChanged(e);
                        }));
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion

    #region DeviceManager

    /// <summary>
    /// Set after the first LoadItems, so the replay reopen below only happens once per instance.
    /// </summary>
    private bool _firstLoad = true;

    /// <summary>
    /// Rebuilds Items in place and restores the selection. The order matters: adapters first, then
    /// stored SSH captures, the flagged monitor configs, auto-detected hosts, and finally the fixed
    /// command entries. Later steps insert relative to earlier ones.
    /// </summary>
    public void LoadItems()
    {
        try
        {
            // Remembered before the rebuild so KeepRunning can receive the item that was selected
            // going in.
            WifiProviderModel Running = Current;
            // The items field is set before any step reads Items. Without that, the Items getter
            // would call LoadItems again and recurse.
            if (items == null)
                Items = new ObservableCollection<WifiProviderModel>();
            else
                Items.Clear();

            Populate_Interfaces(ref items);
            AutoDetect_Fetch_SSHDevices(ref items);
            Other_SSH_Devices_To_Current(ref items);
            AutoDetect_SSHDevices(ref items);
            Defaults_For_Devices(ref items);
            // Picks the item whose Guid matches the saved interface GUID. If there is no match,
            // Current stays as Populate_Interfaces or the previous load left it.
            Current = items.FirstOrDefault(x => x.Guid == WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid) ?? Current;
            KeepRunning(Running);
            UpdateItemEnabledState();

            // On the first load in Replay mode, the saved scan file is reopened. Which path is
            // taken depends on the file name's ending.
            if (_firstLoad)
            {
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay)
                {
                    // For the first ending, the file is reopened whenever it still exists.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626863020)))
                    {
                        if (System.IO.File.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName))
                        {
                            OpenFile(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
                        }
                    }
                    else if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851640)) ||
                             WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851636)) ||
                             WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851586)))
                    {
                        // For these three endings, the file is reopened only if it exists, matches
                        // LastFileSettings.FileName, and has Options not equal to string.Empty.
                        if (System.IO.File.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName))
                        {
                            if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings != null)
                            {
                                if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.FileName == WinFiApp.GetSettingsHost().GetSettings().Scan.FileName)
                                {
                                    if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options != string.Empty)
                                    {
                                        OpenFile(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
                                    }
                                }
                            }
                        }
                    }
                    else if (!WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.Contains(WinFiApp.GetLogFolder()))
                    {
                        if (System.IO.Directory.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName))
                        {
                            OpenFile(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }

        // Sits outside the try, so the flag is cleared even when a step above throws.
        _firstLoad = false;
    }

    /// <summary>
    /// Finds the first item with the given GUID. It saves that GUID to settings, makes the item
    /// Current, attaches the relays, and raises CurrentChanged. An unknown GUID changes nothing.
    /// </summary>
    public void SelectInterface(string GUID, bool Apply)
    {
        try
        {
            foreach (WifiProviderModel Node in Items)
                if (Node.Guid == GUID)
                {
                    // When Apply is false, the previous item is not unsubscribed, and its relays
                    // stay attached alongside the new ones.
                    if (Apply)
                        UnsubscribeItemEvents();

                    // Saving the GUID is what makes LoadItems and Populate_Interfaces reselect
                    // this item on the next rebuild.
                    WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid = Node.Guid;

                    Current = Node;

                    SubscribeItemEvents();

                    CurrentChanged?.Invoke(Current);

                    break;
                }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Created lazily by GetInterfaceProvider. It can be replaced by the InterfaceProvider overload
    /// of HandleProviderCallback.
    /// </summary>
    private InterfaceProvider interfaceProvider;

    private InterfaceProvider GetInterfaceProvider()
    {
        if (interfaceProvider == null)
        {
            interfaceProvider = new InterfaceProvider();
            // Subscription happens once, when the provider is first created, and routes its
            // notifications to the matching HandleProviderCallback overload.
            interfaceProvider.Subscribe(new InterfaceProvider.NotificationHandler(HandleProviderCallback));
        }

        return interfaceProvider;
    }

    /// <summary>
    /// Swaps in the provider instance handed back by the notification.
    /// </summary>
    private void HandleProviderCallback(InterfaceProvider Provider)
    {
        interfaceProvider = Provider;
    }

    /// <summary>
    /// Adds one WlanInterfaceProvider per adapter that has a network interface with a name, sorted
    /// by description. It then chooses Current from the saved GUID, or falls back to the first
    /// entry.
    /// </summary>
    private void Populate_Interfaces(ref ObservableCollection<WifiProviderModel> Node)
    {
        try
        {
            if (GetInterfaceProvider() != null)
            {
                if (GetInterfaceProvider().Interfaces != null)
                {
                    if (GetInterfaceProvider().Interfaces.Count() > 0)
                    {
                        // Sorting by description fixes the order of adapters in the list across
                        // loads.
                        foreach (AdapterInfo Item in GetInterfaceProvider().Interfaces.OrderBy(x => x.GetDescription()))
                        {
                            if (Item != null)
                                if (Item.GetNetworkInterface() != null)
                                {
                                    if (Item.GetNetworkInterface().Name != null)
                                    {
                                        Node.Add(new WlanInterfaceProvider(Item)
                                        {
                                            Visible_In_Settings_Page = Visibility.Visible,
                                            Name = Item.GetNetworkInterface().Name.ToString(),
                                            Description = Item.GetDescription() != null ? Item.GetDescription().ToString() : string.Empty,
                                            Guid = Item.GetId().ToString(),
                                            Icon = IconCatalog.PrimaryIcon,
                                            Tag = StringTable.aca(1626846126) + Item.GetId().ToString(),
                                            Is_Enabled = true
                                        });
                                    }
                                }
                        }

                        // The first entry whose Guid equals the saved interface GUID becomes
                        // Current.
                        foreach (WifiProviderModel Item in Node)
                        {
                            if (Item.Guid == WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid)
                            {
                                Current = Item;
                                break;
                            }
                        }

                        // The fallback only applies when Current is still null, so a selection
                        // kept from an earlier load survives a missing saved GUID.
                        if (Current == null)
                            Current = Node.ElementAt(0);

                        // If no GUID was saved, the chosen item's GUID is stored, so later loads
                        // select the same adapter.
                        if (Current != null)
                            if (string.IsNullOrEmpty(WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid))
                                WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid = Current.Guid;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Only ACM-sourced notifications are handled. Interface removal and arrival codes map to
    /// RemoveInterface and AddInterface using the event's identifier as the GUID.
    /// </summary>
    private void HandleProviderCallback(TypedValue Event)
    {
        try
        {
            if (Event.Kind == NotificationSource.Acm)
            {
                NotificationCode Item = (NotificationCode)Event.BoxValue();
                if (Item == NotificationCode.Interface_Removal)
                {
                    RemoveInterface(Event.Identifier.ToString());
                }
                else if (Item == NotificationCode.Interface_Arrival)
                {
                    AddInterface(Event.Identifier.ToString());
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Queued at Normal priority because the notification can arrive off the UI thread, while Items
    /// is bound to WPF views.
    /// </summary>
    private void RemoveInterface(string GUID)
    {
        Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Normal,
            new Action(
                delegate
                {
                    Remove_Interface_Item(GUID);
                }));
    }

    /// <summary>
    /// If the removed adapter is selected, it is stopped through the view state and Current is
    /// cleared. Its entry is then removed from Items, and GuidRemoved is raised only when an entry
    /// was found.
    /// </summary>
    private void Remove_Interface_Item(string GUID)
    {
        try
        {
            if (Current != null)
            {
                if (Current.Guid == GUID)
                {
                    WinFiApp.GetViewState().StopCurrentItem();
                    Current = null;
                }
            }

            WifiProviderModel Remove = null;
            // The loop does not break, so with duplicate GUIDs the last match is the one removed.
            foreach (WifiProviderModel Node in Items)
            {
                if (Node.Guid == GUID)
                {
                    Remove = Node;
                }
            }
            if (Remove != null)
            {
                Items.Remove(Remove);

                GuidRemoved?.Invoke(GUID);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Marshals adapter arrival onto the dispatcher for the same reason as RemoveInterface.
    /// </summary>
    private void AddInterface(string GUID)
    {
        Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Normal,
            new Action(
                delegate
                {
                    Add_Interface_Item(GUID);
                }));
    }

    /// <summary>
    /// Inserts the arriving adapter directly after the last LAN-type entry, or at the top if there
    /// are none. GuidAdded is raised even when no adapter with that GUID is found.
    /// </summary>
    private void Add_Interface_Item(string GUID)
    {
        try
        {
            int Index = 0;

            // Index ends one past the last LAN-type item. For example, with items [LAN, LAN, SSH],
            // Index becomes 2.
            foreach (WifiProviderModel Node in Items)
            {
                if (Node.Device_Provider_Type == DeviceProviderType.LAN)
                {
                    Index = Items.IndexOf(Node) + 1;
                }
            }

            // Scans the provider's current adapters for the arriving GUID. Entries without a
            // network interface or name are skipped.
            foreach (AdapterInfo Item in GetInterfaceProvider().Interfaces)
            {
                if (Item != null)
                    if (Item.GetNetworkInterface() != null)
                    {
                        Guid ID = Item.GetId();

                        if (ID.ToString() == GUID)
                        {
                            if (Item.GetNetworkInterface().Name != null)
                            {
                                Items.Insert(Index,
                                    new WlanInterfaceProvider(Item)
                                    {
                                        Visible_In_Settings_Page = Visibility.Visible,
                                        Name = Item.GetNetworkInterface().Name.ToString(),
                                        Description = Item.GetDescription() != null ? Item.GetDescription().ToString() : string.Empty,
                                        Guid = Item.GetId().ToString(),
                                        Icon = IconCatalog.PrimaryIcon,
                                        Tag = StringTable.aca(1626846126) + Item.GetId().ToString(),
                                        Is_Enabled = true
                                    });
                            }
                        }
                    }
            }

            GuidAdded?.Invoke(GUID);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Builds list entries from saved SSH configs that lack the Ruckus flag, and drops
    /// auto-detected ones from settings. Every load therefore starts without auto-detected configs
    /// and relies on AutoDetect_SSHDevices to find them again.
    /// </summary>
    private void AutoDetect_Fetch_SSHDevices(ref ObservableCollection<WifiProviderModel> Node)
    {
        try
        {
            if (WinFiApp.GetSettingsHost().GetSettings().SSHConfigs == null)
                WinFiApp.GetSettingsHost().GetSettings().SSHConfigs = new List<SSH_Config>();

            if (WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Count > 0)
            {
                List<SSH_Config> Remove = new List<SSH_Config>();

                // The flagged configs are skipped here and listed by Other_SSH_Devices_To_Current
                // instead.
                foreach (SSH_Config SSH in WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
                {
                    if (!SSH.Ruckus)
                    {
                        if (!SSH.AutoDetected)
                        {
                            // A manually added config at one of the two fixed addresses gets the
                            // tertiary icon, and any other config gets the secondary icon.
                            Node.Add(new SshCaptureProvider(SSH)
                            {
                                Visible_In_Settings_Page = Visibility.Visible,
                                Name = SSH.Name,
                                Description = SSH.Description,
                                Guid = SSH.Guid,
                                Icon = Is_AutoDetected(SSH) ? IconCatalog.TertiaryIcon : IconCatalog.SecondaryIcon,
                                Tag = StringTable.aca(1626846126) + SSH.Guid,
                                Is_Enabled = true
                            });
                        }
                        else
                        {
                            // Removed after the loop, because changing a List<T> while enumerating
                            // it throws InvalidOperationException.
                            Remove.Add(SSH);
                        }
                    }
                }

                // This takes the auto-detected configs out of saved settings.
                foreach (SSH_Config SSH in Remove)
                    WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Remove(SSH);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// In three steps, this queues removal of auto-detected SSH entries whose host no adapter
    /// reports as DHCP server, stops early if a saved auto-detected config at a fixed address uses
    /// the default user or password, and otherwise probes both fixed addresses, adding each
    /// reachable host that accepts a connection.
    /// </summary>
    private void AutoDetect_SSHDevices(ref ObservableCollection<WifiProviderModel> Node)
    {
        try
        {
            SSH_Config SSH;

            List<WifiProviderModel> Remove_Items = new List<WifiProviderModel>();

            if (WinFiApp.GetSettingsHost()?.GetSettings()?.SSHConfigs?.Count > 0)
            {
                // Only SshCaptureProvider entries reach the cast, since it is guarded by the SSH
                // device type.
                foreach (WifiProviderModel Device in Items)
                {
                    if (Device.Device_Provider_Type == DeviceProviderType.SSH)
                    {
                        SSH = (Device as SshCaptureProvider).SSHConfig;
                        if (SSH.AutoDetected)
                        {
                            if (SSH != null)
                                if ((SSH.IP == IconCatalog.Text04) || (SSH.IP == IconCatalog.Text11))
                                    if (!AutoDetect_Is_IP_Available(SSH.IP))
                                    {
                                        Remove_Items.Add(Device);
                                    }
                        }
                    }
                }
            }

            if (Remove_Items.Count > 0)
            {
                foreach (WifiProviderModel Device in Remove_Items)
                {
                    // Each removal is queued. Since C# 5, a foreach variable is captured per
                    // iteration, so each action unloads its own Device.
                    Application.Current.Dispatcher.BeginInvoke(
                        DispatcherPriority.Normal,
                        new Action(
                            delegate
                            {
                                // The check runs when the queued action runs, not when it was
                                // queued.
                                if (!WinFiApp.IsActive())
                                    AutoDetect_RuckusOneUnload(Device.Guid);
                            }));
                }
            }

            // Returning here also skips the GuidRemoved notifications at the end of this method.
            if (WinFiApp.GetSettingsHost()?.GetSettings()?.SSHConfigs?.Count > 0)
            {
                foreach (SSH_Config Config in WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
                {
                    if (Config.AutoDetected)
                        if ((Config.IP == IconCatalog.Text04) || (Config.IP == IconCatalog.Text11))
                            if ((Config.User == IconCatalog.Text01) || (Config.Password == IconCatalog.Text02))
                                return;
                }
            }

            // New hosts are inserted before the first Interface-kind entry, or appended when there
            // is none.
            int Index = Items.Count();
            foreach (WifiProviderModel Device in Items)
            {
                if (Device.Provider_Type == ProviderKind.Interface)
                {
                    Index = Items.IndexOf(Device);

                    break;
                }
            }

            // Probing happens only when no saved config already uses this address, which keeps
            // duplicates out.
            if (!AutoDetect_SSHExist(IconCatalog.Text04, WinFiApp.GetSettingsHost().GetSettings().SSHConfigs))
            {
                // A ping with argument 25 must succeed before a connection is attempted.
                if (WinFiApp.PingHost(IconCatalog.Text04, 25))
                {

                    SSH_Config SSH1 = new SSH_Config
                    {
                        AutoDetected = true,
                        Guid = Guid.NewGuid().ToString(),
                        Name = IconCatalog.Text05,
                        Description = IconCatalog.Text06,
                        IP = IconCatalog.Text04,
                        Port = IconCatalog.Count01,
                        User = IconCatalog.Text01,
                        Password = IconCatalog.Text02,
                        Channels = IconCatalog.WifiChannels,
                        ChannelStayTime = 100,
                        SshCommand_SetMonitorMode = IconCatalog.Text07,
                        SshCommand_ChangeChannel = IconCatalog.Text08,
                        SshCommand_StartCapture = IconCatalog.Text09,
                        SshCommand_StopCapture = IconCatalog.Text10
                    };

                    SSH = SSH1;
                    // The config is saved and listed only if TryConnect succeeds.
                    if (IconCatalog.TryConnect(SSH))
                    {
                        WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Add(SSH);

                        // Both hosts insert at the same Index, so when both are found the second
                        // ends up above the first.
                        Node.Insert(Index,
                        new SshCaptureProvider(SSH)
                        {
                            Visible_In_Settings_Page = Visibility.Visible,
                            Name = SSH.Name,
                            Description = SSH.Description,
                            Guid = SSH.Guid,
                            Icon = IconCatalog.TertiaryIcon,
                            Tag = StringTable.aca(1626846126) + SSH.Guid,
                            Is_Enabled = true
                        });

                        GuidAdded?.Invoke(SSH.Guid);
                    }
                }
            }

            if (!AutoDetect_SSHExist(IconCatalog.Text11, WinFiApp.GetSettingsHost().GetSettings().SSHConfigs))
            {
                if (WinFiApp.PingHost(IconCatalog.Text11, 25))
                {

                    SSH_Config SSH2 = new SSH_Config
                    {
                        AutoDetected = true,
                        Guid = Guid.NewGuid().ToString(),
                        Name = IconCatalog.Text12,
                        Description = IconCatalog.Text13,
                        IP = IconCatalog.Text11,
                        Port = IconCatalog.DefaultSshPort,
                        User = IconCatalog.Text01,
                        Password = IconCatalog.Text02,
                        Channels = IconCatalog.WifiChannels,
                        ChannelStayTime = 100,
                        SshCommand_SetMonitorMode = IconCatalog.Text14,
                        SshCommand_ChangeChannel = IconCatalog.Text15,
                        SshCommand_StartCapture = IconCatalog.Text16,
                        SshCommand_StopCapture = IconCatalog.Text17
                    };

                    SSH = SSH2;
                    if (IconCatalog.TryConnect(SSH))
                    {
                        WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Add(SSH);

                        // Mirrors the first address, but uses DefaultSshPort and its own command
                        // set.
                        Node.Insert(Index,
                        new SshCaptureProvider(SSH)
                        {
                            Visible_In_Settings_Page = Visibility.Visible,
                            Name = SSH.Name,
                            Description = SSH.Description,
                            Guid = SSH.Guid,
                            Icon = IconCatalog.TertiaryIcon,
                            Tag = StringTable.aca(1626846126) + SSH.Guid,
                            Is_Enabled = true
                        });

                        GuidAdded?.Invoke(SSH.Guid);
                    }
                }
            }

            // Raised synchronously for the entries queued above. The queued removals themselves
            // run later on the dispatcher.
            foreach (WifiProviderModel Remove_Item in Remove_Items)
            {
                GuidRemoved?.Invoke(Remove_Item.Guid);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Queues AutoDetect_Remove_Devices on the dispatcher at Normal priority.
    /// </summary>
    private void AutoDetect_Unload()
    {
        Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Normal,
            new Action(
                delegate
                {
                    AutoDetect_Remove_Devices();
                }));
    }

    /// <summary>
    /// Unloads every SSH entry whose config is auto-detected, through AutoDetect_RuckusOneUnload.
    /// </summary>
    private void AutoDetect_Remove_Devices()
    {
        try
        {
            // A snapshot copy is needed because AutoDetect_RuckusOneUnload removes from Items
            // while this loop is running.
            List<WifiProviderModel> list = new List<WifiProviderModel>();
            foreach (WifiProviderModel Device in Items)
            {
                list.Add(Device);
            }

            foreach (WifiProviderModel Device in list)
            {
                if (Device.Device_Provider_Type == DeviceProviderType.SSH)
                {
                    SSH_Config SSH = (Device as SshCaptureProvider).SSHConfig;

                    if (SSH.AutoDetected)
                    {
                        AutoDetect_RuckusOneUnload(Device.Guid);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Stops and clears the selection if it matches, removes the entry's config from saved
    /// settings, removes the entry, and raises GuidRemoved. Nothing is removed or raised when no
    /// entry has the GUID.
    /// </summary>
    private void AutoDetect_RuckusOneUnload(string GUID)
    {
        try
        {
            WifiProviderModel Remove = null;

            if (Current != null)
            {
                if (Current.Guid == GUID)
                {
                    WinFiApp.GetViewState().StopCurrentItem();

                    Current = null;
                }
            }

            Remove = null;
            // There is no break, so the last entry with the GUID is the one removed.
            foreach (WifiProviderModel Node in Items)
            {
                if (Node.Guid == GUID)
                {
                    Remove = Node;
                }
            }

            if (Remove != null)
            {
                // The entry is treated as an SshCaptureProvider to reach the config that must also
                // leave settings.
                var SSH = (Remove as SshCaptureProvider).SSHConfig;

                WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Remove(SSH);

                Items.Remove(Remove);

                GuidRemoved?.Invoke(GUID);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Adds an SshMonitorProvider for each saved config that AutoDetect_Fetch_SSHDevices skips,
    /// always with the secondary icon.
    /// </summary>
    private void Other_SSH_Devices_To_Current(ref ObservableCollection<WifiProviderModel> Node)
    {
        try
        {
            if (WinFiApp.GetSettingsHost().GetSettings().SSHConfigs == null)
                WinFiApp.GetSettingsHost().GetSettings().SSHConfigs = new List<SSH_Config>();

            if (WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Count > 0)
            {
                foreach (SSH_Config SSH in WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
                {
                    if (SSH.Ruckus)
                    {
                        // SSHConfig is set both through the constructor and by the initializer.
                        Node.Add(new SshMonitorProvider(SSH)
                        {
                            Visible_In_Settings_Page = Visibility.Visible,
                            Name = SSH.Name,
                            Description = SSH.Description,
                            Guid = SSH.Guid,
                            Icon = IconCatalog.SecondaryIcon,
                            SSHConfig = SSH,
                            Tag = StringTable.aca(1626846126) + SSH.Guid,
                            Is_Enabled = true
                        });
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Removes any loaded file entries, then inserts a new one for FileName.
    /// </summary>
    public void OpenFile(string FileName)
    {
        ClearFileItems();
        TryLoadFile(FileName);
    }

    public void ClearFileItems()
    {
        UnLoadFileCommand();
    }

    /// <summary>
    /// Chooses the file entry type by the lower-cased file ending and inserts it at the top.
    /// FileName serves as both Guid and Description. Unrecognised endings add nothing.
    /// </summary>
    private void TryLoadFile(string FileName)
    {
        try
        {
            System.IO.Path.GetFileName(FileName);

            // File entries were already cleared by OpenFile, so this second pass usually finds
            // nothing to remove.
            UnLoadFileCommand();

            if (FileName.ToLower().EndsWith(StringTable.aca(1626863020)))
            {
                // The first ending maps to CaptureFileItem.
                Items.Insert(0,
                      new CaptureFileItem(FileName)
                      {
                          Visible_In_Settings_Page = Visibility.Collapsed,
                          Name = StringTable.aca(1626846139),
                          Description = FileName,
                          Guid = FileName,
                          Icon = new IconGeometry()
                          {
                              Width = 22,
                              Height = 22,
                              Data = IconGeometries.CaptureFilePath
                          },
                          Tag = StringTable.aca(1626846126) + FileName,
                          Is_Enabled = true
                      });
            }
            else if (FileName.ToLower().EndsWith(StringTable.aca(1626851640)))
            {
                // The second ending maps to PcapAdapterCapture.
                Items.Insert(0,
                      new PcapAdapterCapture(FileName)
                      {
                          Visible_In_Settings_Page = Visibility.Collapsed,
                          Name = StringTable.aca(1626846139),
                          Description = FileName,
                          Guid = FileName,
                          Icon = new IconGeometry()
                          {
                              Width = 22,
                              Height = 22,
                              Data = IconGeometries.CaptureFilePath
                          },
                          Tag = StringTable.aca(1626846126) + FileName,
                          Is_Enabled = true
                      });
            }
            else if (FileName.ToLower().EndsWith(StringTable.aca(1626851636)) ||
                     FileName.ToLower().EndsWith(StringTable.aca(1626851586)))
            {
                // The last two endings share PcapngFileViewModel.
                Items.Insert(0,
                      new PcapngFileViewModel(FileName)
                      {
                          Visible_In_Settings_Page = Visibility.Collapsed,
                          Name = StringTable.aca(1626846139),
                          Description = FileName,
                          Guid = FileName,
                          Icon = new IconGeometry()
                          {
                              Width = 22,
                              Height = 22,
                              Data = IconGeometries.CaptureFilePath
                          },
                          Tag = StringTable.aca(1626846126) + FileName,
                          Is_Enabled = true
                      });
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Removes every entry whose provider kind is File.
    /// </summary>
    private void UnLoadFileCommand()
    {
        Remove_Items_Of_Type(ProviderKind.File);
    }

    /// <summary>
    /// Appends three fixed command entries, each hidden from the settings page. Their Tag values
    /// are how UpdateItemEnabledState finds them again.
    /// </summary>
    private void Defaults_For_Devices(ref ObservableCollection<WifiProviderModel> Node)
    {
        try
        {
            // The first entry is enabled whenever its command is supported, and it is not
            // re-evaluated later.
            Node.Add(new WifiProviderModel()
            {
                Visible_In_Settings_Page = Visibility.Collapsed,
                Name = StringTable.aca(1626846090),
                Description = StringTable.aca(1626846106),
                Provider_Type = ProviderKind.Interface,
                Icon = new IconGeometry()
                {
                    Width = 20,
                    Height = 20,
                    Data = IconGeometries.OpenFilePath
                },
                Tag = StringTable.aca(1626846155),
                Has_Seperator = true,
                Is_Enabled = WinFiApp.IsSupportedCommand(StringTable.aca(1626863518))
            });

            // The second and third entries need both ActivationLevel2() > 0 and a supported
            // command. UpdateItemEnabledState further restricts them by playback state.
            Node.Add(new WifiProviderModel()
            {
                Visible_In_Settings_Page = Visibility.Collapsed,
                Name = StringTable.aca(1626846148),
                Description = StringTable.aca(1626846166),
                Provider_Type = ProviderKind.Interface,
                Icon = IconCatalog.QuinaryIcon,
                Tag = StringTable.aca(1626845709),
                Has_Seperator = true,
                Is_Enabled = LicenseActivator.ActivationLevel2() > 0 ? WinFiApp.IsSupportedCommand(StringTable.aca(1626863246)) : false
            });

            Node.Add(new WifiProviderModel()
            {
                Visible_In_Settings_Page = Visibility.Collapsed,
                Name = StringTable.aca(1626845727),
                Description = StringTable.aca(1626845794),
                Provider_Type = ProviderKind.Interface,
                Icon = IconCatalog.QuinaryIcon,
                Tag = StringTable.aca(1626845764),
                Is_Enabled = LicenseActivator.ActivationLevel2() > 0 ? WinFiApp.IsSupportedCommand(StringTable.aca(1626863246)) : false
            });
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Re-evaluates the two license-gated entries against the current playback state. It runs after
    /// start, stop, subscribe and load.
    /// </summary>
    public void UpdateItemEnabledState()
    {
        try
        {
            foreach (WifiProviderModel Device in Items)
            {
                if (Device.Tag == StringTable.aca(1626845709))
                {
                    // The entry is enabled unless the selection is playing. With Current null,
                    // null != true holds, so a licensed entry stays enabled.
                    Device.Is_Enabled = (LicenseActivator.ActivationLevel2() > 0 ? WinFiApp.IsSupportedCommand(StringTable.aca(1626863246)) : false) && Current?.Is_Playing != true;
                }

                if (Device.Tag == StringTable.aca(1626845764))
                {
                    // This entry needs a selected File-kind source that is not playing. With
                    // Current null, null == false is false, so && short-circuits before
                    // Current.Provider_Type is read.
                    Device.Is_Enabled = (LicenseActivator.ActivationLevel2() > 0 ? WinFiApp.IsSupportedCommand(StringTable.aca(1626863246)) : false) && (Current?.Is_Playing == false && Current.Provider_Type == ProviderKind.File);
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// True when an adapter whose description contains the fixed text and whose Id contains the
    /// connection's AdapterID (compared case-insensitively) has IPv4 and reports one of the two
    /// fixed addresses as DHCP server. Errors are logged and yield false.
    /// </summary>
    bool Is_IP_Available(Connection Connection)
    {
        WinFiApp.LogMessage(Log, StringTable.aca(1626845867), StringTable.aca(1626861987));

        try
        {
            var Interfaces = NetworkInterface.GetAllNetworkInterfaces();

            if (Interfaces != null ? Interfaces.Count() > 0 : false)
            {
                // Null adapters are filtered twice, by the Where and by the if.
                foreach (NetworkInterface Item in Interfaces.ToList().Where(n => n != null))
                    if (Item != null)
                        if (Item.Description.Contains(IconCatalog.Text03))
                        {
                            if (Item.Id.ToLower().Contains(Connection.AdapterID.ToString().ToLower()))
                            {
                                if (Item.Supports(NetworkInterfaceComponent.IPv4))
                                {
                                    var IPInfo = Item.GetIPProperties();
                                    if (IPInfo != null)
                                    {
                                        // A match on either fixed address ends the search
                                        // immediately.
                                        foreach (IPAddress x in IPInfo.DhcpServerAddresses)
                                            if (!string.IsNullOrEmpty(x.ToString()))
                                                if ((x.ToString() == IconCatalog.Text04) || (x.ToString() == IconCatalog.Text11))
                                                    return true;
                                    }
                                }
                            }
                        }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Works like Is_IP_Available but without the adapter Id filter. It compares DHCP server
    /// addresses against the given IP, and AutoDetect_SSHDevices uses it to decide whether an
    /// auto-detected host is still reachable.
    /// </summary>
    bool AutoDetect_Is_IP_Available(string IP)
    {
        WinFiApp.LogMessage(Log, StringTable.aca(1626845874), StringTable.aca(1626861987));

        try
        {
            var Interfaces = NetworkInterface.GetAllNetworkInterfaces();

            if (Interfaces != null ? Interfaces.Count() > 0 : false)
            {
                foreach (NetworkInterface Item in Interfaces.ToList().Where(n => n != null))
                    if (Item != null)
                        if (Item.Description.Contains(IconCatalog.Text03))
                        {
                            if (Item.Supports(NetworkInterfaceComponent.IPv4))
                            {
                                var IPInfo = Item.GetIPProperties();
                                if (IPInfo != null)
                                {
                                    foreach (IPAddress x in IPInfo.DhcpServerAddresses)
                                        if (!string.IsNullOrEmpty(x.ToString()))
                                            if (IP == x.ToString())
                                                return true;
                                }
                            }
                        }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// True when any config has exactly this IP. A null list throws inside the try, which is logged
    /// and returns false.
    /// </summary>
    bool AutoDetect_SSHExist(string IP, List<SSH_Config> SSH_Configs)
    {
        WinFiApp.LogMessage(Log, StringTable.aca(1626845851), StringTable.aca(1626861987));

        try
        {
            foreach (SSH_Config SSH in SSH_Configs)
            {
                if (SSH.IP == IP)
                {
                    return true;
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Judges by address only: true for either fixed address, whatever the config's AutoDetected
    /// flag says. Null returns false.
    /// </summary>
    private bool Is_AutoDetected(SSH_Config SSH)
    {
        try
        {
            if (SSH == null)
                return false;

            if ((SSH.IP == IconCatalog.Text04) || (SSH.IP == IconCatalog.Text11))
                return true;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Two passes, because removing from Items while enumerating it throws.
    /// </summary>
    private void Remove_Items_Of_Type(ProviderKind Type)
    {
        try
        {
            ObservableCollection<WifiProviderModel> Remove_Items = new ObservableCollection<WifiProviderModel>();
            foreach (WifiProviderModel Item in Items)
            {
                if (Item.Provider_Type == Type)
                {
                    Remove_Items.Add(Item);
                }
            }
            foreach (WifiProviderModel Item in Remove_Items)
            {
                Items.Remove(Item);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion

    #region Custom Methodes

    /// <summary>
    /// Backing field for the acrylic tint. The setter raises PropertyChanged only on an actual
    /// change.
    /// </summary>
    Color _tintcolor;
    public Color TintColor
    {
        get => _tintcolor;
        set
        {
            if (_tintcolor != value)
            {
                _tintcolor = value;

                OnPropertyChanged(nameof(TintColor));
            }
        }
    }

    /// <summary>
    /// Backing field for the tint opacity, in the 0 to 1 range produced by QueueTintRefresh.
    /// </summary>
    double _tintOpacity;
    public double TintOpacity
    {
        get => _tintOpacity;
        set
        {
            if (_tintOpacity != value)
            {
                _tintOpacity = value;

                OnPropertyChanged(nameof(TintOpacity));
            }
        }
    }

    #endregion

    #region Appearance

    private void UpdateAppearance()
    {
        QueueTintRefresh();
    }

    /// <summary>
    /// Queues a Background-priority update that reads the current theme's acrylic colour index and
    /// transparency from settings.
    /// </summary>
    public void QueueTintRefresh()
    {
        try
        {
            // The try covers only the queuing call. Exceptions thrown inside the delegate surface
            // later on the dispatcher.
            Application.Current.Dispatcher.BeginInvoke(
                            DispatcherPriority.Background,
                            new Action(
                    delegate
                    {
                        // Color_Acrylic is used as a position in WinFiApp.ThemeColors, not as a
                        // colour value.
                        TintColor = WinFiApp.ThemeColors
                                                   .ElementAt(WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_Acrylic).Color.Color;
                        // Transparency is stored as a percentage. For example, 80 becomes 0.8.
                        TintOpacity = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Transperency_Acrylic / 100d;
                    }));
        }
        catch { }
    }

    #endregion
}
