using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi.WLAN;

/// <summary>
/// The live source of one Wi-Fi adapter: each interval it asks the adapter for a scan through the WLAN API, reads
/// the BSS list, records it, and raises it as one BeaconInfo per BSS, with the BSSID the adapter is connected to.
/// </summary>
public sealed class WlanInterfaceProvider : AdapterCapture
{
    /// <summary>A driver must finish a scan within four seconds.</summary>
    private const int ScanTimeout = 4000;

    private static string Log = StringTable.aca(1626846064);

    private readonly AdapterInfo adapter;

    public WlanInterfaceProvider(AdapterInfo adapter) : base(adapter.GetDescription())
    {
        this.adapter = adapter;
        Device_Provider_Type = DeviceProviderType.LAN;
    }

    public override bool Is_Ready => true;

    public override void OnActivated()
    {
        base.OnActivated();
        Is_Active = true;
        Is_Playing = true;
        RaiseProviderStateChanged(ProviderState.ConnectionReady);
        RaiseInitialized();
        SetScanInterval(WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval);
        scanTimer.Enabled = true;
    }

    public override void OnDeactivated()
    {
        base.OnDeactivated();
        RaiseProviderStateChanged(ProviderState.Disconnected);
    }

    /// <summary>The scan timer's step: one scan.</summary>
    public override void OnStepForward()
    {
        if (!Is_Active)
            return;
        try
        {
            RaiseProviderStateChanged(ProviderState.Scan);

            adapter.Scan(ScanTimeout);
            List<WinFiBssEntry> entries = adapter.GetBssEntries();
            Connection connection = adapter.CurrentConnection();
            Connected_MAC = connection != null ? new MacAddress(connection.Bssid).ToString() : null;

            ObservableCollection<BeaconInfo> beacons = new ObservableCollection<BeaconInfo>();
            string hashes = string.Empty;
            foreach (WinFiBssEntry entry in entries)
            {
                BeaconInfo beacon = new BeaconInfo(entry);
                beacons.Add(beacon);
                hashes += beacon.GetIdHash().ToString() + StringTable.aca(1626851351);
            }
            HashCode_List = hashes;
            Scan_Count++;
            Radio_Count = beacons.Count;
            Frame_Count += beacons.Count;

            if (Record && Record_Provider != null && WinFiApp.IsSupportedCommand(StringTable.aca(1626863518)) && entries.Count > 0)
                Record_Provider.WriteEntriesAsync(entries);

            RaiseListUpdated(beacons);
            RaiseProviderStateChanged(ProviderState.ScanDone);

            if (Is_Active)
                scanTimer.Enabled = true;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(Log, WinFiApp.GetCallerName(), ex);
            Is_Active = false;
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnDeactivated));
            RaiseProviderStateChanged(ProviderState.ScanFail);
        }
    }
}
