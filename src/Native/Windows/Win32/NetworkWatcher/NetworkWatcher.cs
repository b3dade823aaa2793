using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

namespace WinFi.Native.Windows.Win32.NetworkWatcher
{
    /// <summary>
    /// Watches the computer's network connections: every interval it reads the adapters, their state and their
    /// addresses, and raises ConnectionChanged when that differs from the last reading.
    /// </summary>
    public sealed class NetworkWatcher : IDisposable
    {
        private readonly Timer timer;

        private readonly int interval;

        private string lastState;

        private bool disposed;

        public event EventHandler<NetworkWatcherEventArgs> ConnectionChanged;

        public NetworkWatcher(int intervalMs)
        {
            interval = intervalMs;
            lastState = ReadState();
            timer = new Timer(Poll, null, interval, Timeout.Infinite);
        }

        private static string ReadState()
        {
            return string.Join(";", NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.Id + "=" + n.OperationalStatus + "=" + string.Join(",", n.GetIPProperties().UnicastAddresses.Select(a => a.Address)))
                .OrderBy(s => s));
        }

        private void Poll(object state)
        {
            try
            {
                string current = ReadState();
                if (current != lastState)
                {
                    lastState = current;
                    ConnectionChanged?.Invoke(this, new NetworkWatcherEventArgs());
                }
            }
            catch (NetworkInformationException)
            {
            }

            lock (timer)
            {
                if (!disposed)
                    timer.Change(interval, Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            lock (timer)
            {
                disposed = true;
                timer.Dispose();
            }
        }
    }

    /// <summary>A change of the computer's network connections.</summary>
    public sealed class NetworkWatcherEventArgs : EventArgs
    {
    }
}
