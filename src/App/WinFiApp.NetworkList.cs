using System;
using System.Windows.Media;

namespace Spectrum.Views
{
    /// <summary>
    /// The members of the application that the network list uses.
    /// </summary>
    public partial class WinFiApp
    {
        private static string bssidMask = string.Empty;

        private static DateTime lastUpdate = DateTime.Now;

        /// <summary>The time of the scan being shown (live: the last scan; replay: the scan played back).</summary>
        public static DateTime GetLastUpdate()
        {
            return lastUpdate;
        }

        public static void SetLastUpdate(DateTime value)
        {
            lastUpdate = value;
        }

        /// <summary>The theme's tint or transparency changed: windows repaint their background.</summary>
        public delegate void UpdateHandler();

        private static UpdateHandler refreshRequested;

        public static void AddRefreshRequested(UpdateHandler handler)
        {
            refreshRequested += handler;
        }

        public static void RaiseRefreshRequested()
        {
            refreshRequested?.Invoke();
        }

        /// <summary>The BSSID grouping mask of the profile in use (a * keeps that character out of the group key).</summary>
        public static string GetErrorMessage()
        {
            return bssidMask;
        }

        public static void SetErrorMessage(string value)
        {
            bssidMask = value;
        }

        /// <summary>Status-bar text colours of the interface states (default, ready, scanning, error).</summary>
        public static SolidColorBrush TextBrush => ForegroundBrush;

        public static SolidColorBrush TextMutedBrush => SignalQualityBrush;

        public static SolidColorBrush TextDisabledBrush => AccentBrush;

        public static SolidColorBrush TextSecondaryBrush => UnreachableFontBrush;
    }
}
