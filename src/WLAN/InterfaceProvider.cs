using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using WinFi.WLAN;

/// <summary>
/// The computer's Wi-Fi adapters through the Windows WLAN API: one client handle, the adapters, and the
/// service's notifications (adapter arrival and removal, scan completion).
/// </summary>
public sealed class InterfaceProvider
{
    public delegate void NotificationHandler(TypedValue Event);

    private IntPtr handle;

    private readonly WlanApi.WlanNotificationCallback callback;

    private readonly Dictionary<Guid, AdapterInfo> adapters = new Dictionary<Guid, AdapterInfo>();

    private event NotificationHandler Notified;

    public InterfaceProvider()
    {
        callback = OnNotification;
        try
        {
            if (WlanApi.WlanOpenHandle(WlanApi.ClientVersion, IntPtr.Zero, out _, out handle) != 0)
                handle = IntPtr.Zero;
        }
        catch (DllNotFoundException)
        {
            handle = IntPtr.Zero;
        }
        if (handle == IntPtr.Zero)
            return;
        WlanApi.WlanRegisterNotification(handle, NotificationSource.All, false, callback, IntPtr.Zero, IntPtr.Zero, out _);
    }

    internal IntPtr Handle => handle;

    /// <summary>The adapters that the WLAN service knows now.</summary>
    public IEnumerable<AdapterInfo> Interfaces
    {
        get
        {
            List<AdapterInfo> result = new List<AdapterInfo>();
            if (handle == IntPtr.Zero || WlanApi.WlanEnumInterfaces(handle, IntPtr.Zero, out IntPtr list) != 0)
                return result;
            try
            {
                int count = (int)Marshal.PtrToStructure<WlanInterfaceInfoListHeader>(list).NumberOfItems;
                int size = Marshal.SizeOf<WlanInterfaceInfo>();
                lock (adapters)
                {
                    for (int i = 0; i < count; i++)
                    {
                        WlanInterfaceInfo info = Marshal.PtrToStructure<WlanInterfaceInfo>(list + Marshal.SizeOf<WlanInterfaceInfoListHeader>() + i * size);
                        if (!adapters.TryGetValue(info.InterfaceGuid, out AdapterInfo adapter))
                            adapters[info.InterfaceGuid] = adapter = new AdapterInfo(this, info.InterfaceGuid);
                        adapter.Info = info;
                        result.Add(adapter);
                    }
                }
            }
            finally
            {
                WlanApi.WlanFreeMemory(list);
            }
            return result;
        }
    }

    /// <summary>Subscribes to the WLAN service's notifications.</summary>
    public void Subscribe(NotificationHandler Callback)
    {
        Notified += Callback;
    }

    /// <summary>Stops the notifications and closes the client handle.</summary>
    public void Close()
    {
        if (handle == IntPtr.Zero)
            return;
        WlanApi.WlanRegisterNotification(handle, NotificationSource.None, false, null, IntPtr.Zero, IntPtr.Zero, out _);
        WlanApi.WlanCloseHandle(handle, IntPtr.Zero);
        handle = IntPtr.Zero;
    }

    private void OnNotification(ref WlanNotificationData data, IntPtr context)
    {
        TypedValue Event = new TypedValue(data.Source, data.Code, data.InterfaceGuid);
        if (Event.Kind == NotificationSource.Acm)
        {
            NotificationCode code = (NotificationCode)Event.BoxValue();
            if (code == NotificationCode.Scan_Complete || code == NotificationCode.Scan_Fail)
            {
                AdapterInfo adapter;
                lock (adapters)
                    adapters.TryGetValue(Event.Identifier, out adapter);
                adapter?.OnScanFinished(code == NotificationCode.Scan_Complete);
            }
        }
        Notified?.Invoke(Event);
    }
}

/// <summary>One Wi-Fi adapter of the WLAN service: its identity, its scans, its BSS list and its connection.</summary>
public sealed class AdapterInfo
{
    private readonly InterfaceProvider owner;

    private readonly Guid id;

    private readonly AutoResetEvent scanFinished = new AutoResetEvent(false);

    private bool scanSucceeded;

    internal AdapterInfo(InterfaceProvider owner, Guid id)
    {
        this.owner = owner;
        this.id = id;
    }

    internal WlanInterfaceInfo Info { get; set; }

    /// <summary>The adapter's description (its driver's name).</summary>
    public string GetDescription()
    {
        return Info.Description;
    }

    public Guid GetId()
    {
        return id;
    }

    /// <summary>The network connection that the adapter belongs to (its Name is the one Windows shows).</summary>
    public NetworkInterface GetNetworkInterface()
    {
        return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => Guid.TryParse(n.Id, out Guid nic) && nic == id);
    }

    /// <summary>Asks the adapter for a scan and waits until the service reports it done; false if it failed or timed out.</summary>
    public bool Scan(int timeoutMs)
    {
        Guid guid = id;
        scanFinished.Reset();
        if (WlanApi.WlanScan(owner.Handle, ref guid, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) != 0)
            return false;
        return scanFinished.WaitOne(timeoutMs) && scanSucceeded;
    }

    internal void OnScanFinished(bool succeeded)
    {
        scanSucceeded = succeeded;
        scanFinished.Set();
    }

    /// <summary>The BSS entries of the adapter's last scan, each with its information elements.</summary>
    public List<WinFiBssEntry> GetBssEntries()
    {
        Guid guid = id;
        if (WlanApi.WlanGetNetworkBssList(owner.Handle, ref guid, IntPtr.Zero, Dot11BssType.Any, false, IntPtr.Zero, out IntPtr list) != 0)
            return new List<WinFiBssEntry>();
        try
        {
            return ReadBssList(list);
        }
        finally
        {
            WlanApi.WlanFreeMemory(list);
        }
    }

    /// <summary>Reads a WLAN_BSS_LIST: total size, count, then the entries; each entry's elements lie at its ieOffset.</summary>
    public static List<WinFiBssEntry> ReadBssList(IntPtr list)
    {
        List<WinFiBssEntry> entries = new List<WinFiBssEntry>();
        int count = Marshal.ReadInt32(list, 4);
        int size = Marshal.SizeOf<WlanBssEntry>();
        for (int i = 0; i < count; i++)
        {
            IntPtr item = list + 8 + i * size;
            WlanBssEntry entry = Marshal.PtrToStructure<WlanBssEntry>(item);
            byte[] elements = new byte[entry.ieSize];
            Marshal.Copy(item + (int)entry.ieOffset, elements, 0, elements.Length);
            entries.Add(new WinFiBssEntry(entry) { IEs = elements });
        }
        return entries;
    }

    /// <summary>The adapter's current connection, or null when it is not connected.</summary>
    public Connection CurrentConnection()
    {
        Guid guid = id;
        if (WlanApi.WlanQueryInterface(owner.Handle, ref guid, WlanIntfOpcode.Current_Connection, IntPtr.Zero, out _, out IntPtr data, out _) != 0)
            return null;
        try
        {
            WlanConnectionAttributes attributes = Marshal.PtrToStructure<WlanConnectionAttributes>(data);
            if (attributes.State != WlanInterfaceState.Connected)
                return null;
            return new Connection { AdapterID = id, Bssid = attributes.Association.Bssid };
        }
        finally
        {
            WlanApi.WlanFreeMemory(data);
        }
    }
}

/// <summary>A notification of the WLAN service: its source, its code and the adapter it concerns.</summary>
public sealed class TypedValue
{
    private readonly int code;

    public TypedValue(NotificationSource kind, int code, Guid identifier)
    {
        Kind = kind;
        this.code = code;
        Identifier = identifier;
    }

    public NotificationSource Kind { get; }

    public Guid Identifier { get; }

    /// <summary>The code as the source's enum: NotificationCode for the auto-configuration module, ConnectionState for the media-specific one.</summary>
    public object BoxValue()
    {
        if (Kind == NotificationSource.Msm)
            return (ConnectionState)code;
        return (NotificationCode)code;
    }
}

/// <summary>An adapter's connection to an access point.</summary>
public sealed class Connection
{
    public Guid AdapterID { get; set; }

    public byte[] Bssid { get; set; }
}
