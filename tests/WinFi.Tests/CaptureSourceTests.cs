using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using WinFi.Native.Windows.Win32.NetworkWatcher;
using WinFi.WLAN;
using Xunit;

public class WlanScanTests
{
    [Fact]
    public void BssListGivesEachEntryWithItsOwnElements()
    {
        // A WLAN_BSS_LIST as wlanapi.dll returns it: total size, count, 360-byte entries, elements behind them.
        byte[][] elements = { new byte[] { 0, 4, (byte)'h', (byte)'o', (byte)'m', (byte)'e' }, new byte[] { 0, 0, 3, 1, 36 } };
        int start = 8, size = 360, total = start + 2 * size + elements[0].Length + elements[1].Length;
        IntPtr list = Marshal.AllocHGlobal(total);
        try
        {
            Marshal.Copy(new byte[total], 0, list, total);
            Marshal.WriteInt32(list, 0, total);
            Marshal.WriteInt32(list, 4, 2);
            int blob = start + 2 * size;
            for (int i = 0; i < 2; i++)
            {
                IntPtr entry = list + start + i * size;
                Marshal.Copy(new byte[] { 0x02, 0, 0, 0, 0, (byte)(i + 1) }, 0, entry + 40, 6);
                Marshal.WriteInt32(entry, 56, -40 - i);
                Marshal.WriteInt32(entry, 92, i == 0 ? 2412000 : 5180000);
                Marshal.WriteInt32(entry, 352, blob - (start + i * size));
                Marshal.WriteInt32(entry, 356, elements[i].Length);
                Marshal.Copy(elements[i], 0, list + blob, elements[i].Length);
                blob += elements[i].Length;
            }

            List<WinFiBssEntry> entries = AdapterInfo.ReadBssList(list);

            Assert.Equal(2, entries.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(new byte[] { 0x02, 0, 0, 0, 0, (byte)(i + 1) }, entries[i].BaseEntry.dot11Bssid);
                Assert.Equal(-40 - i, entries[i].BaseEntry.rssi);
                Assert.Equal(i == 0 ? 2412000u : 5180000u, entries[i].BaseEntry.chCenterFrequency);
                Assert.Equal(elements[i], entries[i].IEs);
            }
        }
        finally
        {
            Marshal.FreeHGlobal(list);
        }
    }
}

public class NetworkWatcherTests
{
    private static bool Run(string arguments)
    {
        try
        {
            using Process ip = Process.Start(new ProcessStartInfo("ip", arguments) { RedirectStandardError = true });
            ip.WaitForExit();
            return ip.ExitCode == 0;
        }
        catch (System.ComponentModel.Win32Exception)
        {
            return false;
        }
    }

    [Fact]
    public void RaisesOnlyWhenTheConnectionsChange()
    {
        using ManualResetEventSlim changed = new ManualResetEventSlim();
        using NetworkWatcher watcher = new NetworkWatcher(100);
        watcher.ConnectionChanged += (sender, e) => changed.Set();

        // The capture-source list is rebuilt on each event: an unchanged network must raise none.
        Assert.False(changed.Wait(600));

        // A new adapter (needs root and iproute2; where they are missing only the first half runs).
        if (!Run("tuntap add mode tun winfitest0"))
            return;
        try
        {
            Assert.True(changed.Wait(3000));
        }
        finally
        {
            Run("link del winfitest0");
        }
    }
}
