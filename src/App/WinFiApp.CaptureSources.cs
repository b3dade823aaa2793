using System;
using System.Net.NetworkInformation;

namespace Spectrum.Views
{
    /// <summary>
    /// The members of the application that the capture-source model and its pages use.
    /// </summary>
    public partial class WinFiApp
    {
        private static bool inBackground;

        /// <summary>
        /// True while the program runs in the background (main window hidden, the prefetcher going on).
        /// </summary>
        public static bool IsActive()
        {
            return inBackground;
        }

        /// <summary>Goes to or comes back from the background; pages stop or restart their analysis.</summary>
        public static void SetActive(bool value)
        {
            inBackground = value;
            connectionChanged?.Invoke(value);
        }

        public delegate void ConnectionChangedHandler(bool isConnected);

        private static ConnectionChangedHandler connectionChanged;

        public static void AddConnectionChanged(ConnectionChangedHandler handler)
        {
            connectionChanged += handler;
        }

        /// <summary>ICMP echo: true when the host answers within the timeout.</summary>
        public static bool PingHost(string host, int timeout)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(host, timeout).Status == IPStatus.Success;
                }
            }
            catch (Exception ex) when (ex is PingException || ex is ArgumentException)
            {
                return false;
            }
        }
    }
}
