using System.Diagnostics;
using System.Threading;
using WinFi.Native.Windows.Win32.NetworkWatcher;
using Xunit;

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
