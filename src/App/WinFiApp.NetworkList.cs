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

        private static readonly RuntimeContext runtimeContext = new RuntimeContext();

        public static RuntimeContext GetRuntimeContext()
        {
            return runtimeContext;
        }

        public static void SetDisplayMode(int value)
        {
            displayMode = value;
        }

        /// <summary>True when the column belongs to a feature that the licence lacks (the column is then hidden).</summary>
        public static bool IsValidEdition(string columnId)
        {
            return !IsSupportedCommand(columnId);
        }

        /// <summary>A scan file handed over by a second start is to be opened: the network list loads it.</summary>
        public delegate void ClearHandler();

        private static ClearHandler clearRequested;

        public static void AddClearRequested(ClearHandler handler)
        {
            clearRequested += handler;
        }

        public static void RaiseClearRequested()
        {
            clearRequested?.Invoke();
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
