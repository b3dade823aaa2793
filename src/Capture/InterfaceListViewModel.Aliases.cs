using WinFi.Native.Windows.Win32.NetworkWatcher;

/// <summary>
/// The names under which the pages call the capture-source model, each on the member of InterfaceListViewModel.cs that
/// does the work.
/// </summary>
public sealed partial class InterfaceListViewModel
{
    /// <summary>
    /// The network changed: detect the sensors again (those whose network is gone are removed, new ones added).
    /// Adapters come and go through the WLAN service's notifications; the list and the running source stay.
    /// </summary>
    private void HandleConnectionChanged(NetworkWatcherEventArgs e)
    {
        if (items != null)
            AutoDetect_SSHDevices(ref items);
    }

    /// <summary>
    /// A rebuilt list holds a new object for each source; the one that runs (subscribed, scanning) takes its place
    /// again, or it would go on unseen while start and stop reach the copy.
    /// </summary>
    private void KeepRunning(WifiProviderModel Running)
    {
        if (Running?.Guid == null)
            return;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Guid == Running.Guid)
                items[i] = Running;
        }
        if (Current?.Guid == Running.Guid)
            Current = Running;
    }

    public void Refresh() => LoadItems();

    public void Select(string GUID, bool Apply) => SelectInterface(GUID, Apply);

    /// <summary>Sets the scan interval (an index into the interval list).</summary>
    public void SetInterval(int Item) => SetScanIndex(Item);

    public void Open(string FileName) => OpenFile(FileName);

    public void ClearFiles() => ClearFileItems();

    /// <summary>Lets the current source go before another one is selected.</summary>
    public void Release() => UnsubscribeItemEvents();

    public void Run() => StartCurrentItem();

    /// <summary>Next recorded scan (a file player steps forward).</summary>
    public void NextScan() => StepCurrentItemForward();

    /// <summary>Previous recorded scan (a file player steps back).</summary>
    public void PreviousScan() => StepCurrentItemBack();

    /// <summary>
    /// Start: the current source's events reach the page (taken off first, so that they are forwarded once however
    /// often it starts; in Stopped mode and after the background nothing had added them), and it runs.
    /// </summary>
    public void Start()
    {
        Current?.RemoveListUpdatedHandler(ForwardProviderEvent);
        Current?.RemoveProviderChangedHandler(ForwardProviderEvent);
        Current?.RemoveInitializedHandler(ForwardProviderEvent);
        Current?.AddListUpdatedHandler(ForwardProviderEvent);
        Current?.AddProviderChangedHandler(ForwardProviderEvent);
        Current?.AddInitializedHandler(ForwardProviderEvent);
        StartCurrentItem();
    }

    public void Stop() => StopCurrentItem();

    public void Abort() => StopCurrentItem();

    /// <summary>Page unloaded: stop the source and the network watcher.</summary>
    public void Unload() => StopMonitoring();

    /// <summary>Program closing: also close the WLAN client.</summary>
    public void Close() => Shutdown();

    /// <summary>Stops the file being played so that its reader can be let go.</summary>
    public void Load_Summary() => Current?.OnUnloaded();
}
