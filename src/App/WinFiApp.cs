using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;

namespace Spectrum.Views
{
    /// <summary>
    /// The application: start-up, the settings host and the static services every page reaches.
    /// </summary>
    public partial class WinFiApp : Application
    {
        private static string logSource = "WinFiApp";

        private static SettingsManager settingsHost;

        private static Mutex instanceMutex;

        public static StatusReport Report = new StatusReport();

        /// <summary>The update check.</summary>
        public static UpdateSession Session = new UpdateSession();

        /// <summary>The user's notes on networks.</summary>
        public static AnnotationTracker Tracker = new AnnotationTracker();

        public static bool DebugMode;

        public static bool ScanPaused;

        public static bool PrefetchRequested { get; set; }

        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static readonly DateTime WindowsFileTimeEpoch = new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly Dictionary<string, string> localStrings = new Dictionary<string, string>();

        /// <summary>The palette that the settings' colour indices point into.</summary>
        public static ObservableCollection<LegendItem> ThemeColors = new ObservableCollection<LegendItem>();

        public static SolidColorBrush AccentBrush;
        public static SolidColorBrush HighlightBrush;
        public static SolidColorBrush RssiBrush;
        public static SolidColorBrush SnrBrush;
        public static SolidColorBrush SignalQualityBrush;
        public static SolidColorBrush ChannelUtilizationBrush;
        public static SolidColorBrush ForegroundBrush;
        public static SolidColorBrush UnreachableFontBrush;
        public static SolidColorBrush SurfaceBrush;
        public static SolidColorBrush BorderBrush;

        [STAThread]
        public static void Main(string[] args)
        {
            string fileToOpen = args.FirstOrDefault(a => !a.StartsWith("-"));
            PrefetchRequested = args.Contains("-prefetch");
            DebugMode = args.Contains("-debug");

            // Single instance: hand the file (or just the request to show) to the running one.
            instanceMutex = new Mutex(true, "WinFi.SingleInstance", out bool firstInstance);
            if (!firstInstance)
            {
                if (fileToOpen != null)
                {
                    File.WriteAllText(Path.Combine(GetDataFolder(), StringTable.aca(1626863035)), fileToOpen);
                }
                NativeMessages.PostMessage(NativeMessages.HWND_BROADCAST, NativeMessages.ShowInstanceMessage, 1010, fileToOpen != null ? 2 : 1);
                return;
            }

            LicenseActivator.CheckActivation();
            settingsHost = new SettingsManager();

            WinFiApp app = new WinFiApp();
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            app.ReloadThemeDictionary();
            StartCaptureSources();
            OpenMainWindow(app);
            app.Run();
        }

        /// <summary>Creates the capture-source model and starts its network watcher.</summary>
        static partial void StartCaptureSources();

        /// <summary>Creates the main window: shown, or only its handle when started as the background prefetcher.</summary>
        static partial void OpenMainWindow(WinFiApp app);

        #region Broadcasts
        /// <summary>The theme or the settings were reset: pages redraw.</summary>
        public delegate void ResetHandler();

        private static ResetHandler resetRequested;

        public static void AddResetRequested(ResetHandler handler)
        {
            resetRequested += handler;
        }

        public static void RaiseResetRequested()
        {
            resetRequested?.Invoke();
        }
        #endregion

        public static SettingsManager GetSettingsHost()
        {
            return settingsHost;
        }

        private static int displayMode;

        /// <summary>The index of the view profile in use (Profiles[GetDisplayMode()]).</summary>
        public static int GetDisplayMode()
        {
            return displayMode;
        }

        /// <summary>
        /// Feature gate: the licence's feature flags, one per row of feature or tab names below.
        /// Names that are no licensed feature belong to every edition.
        /// </summary>
        private static readonly int[][] FeatureIds = { new[] { 1626863074 }, new[] { 1626863124 }, new[] { 1626863110 }, new[] { 1626863113 }, new[] { 1626863146 }, new[] { 1626863160 }, new[] { 1626863175 }, new[] { 1626863222 }, new[] { 1626863272 }, new[] { 1626863246 }, new[] { 1626863290 }, new[] { 1626863518, 1626862996 }, new[] { 1626863207 }, new[] { 1626863564 }, new[] { 1626863578 }, new[] { 1626863596 }, new[] { 1626863613 } };

        public static bool IsSupportedCommand(string name)
        {
            int index = Array.FindIndex(FeatureIds, ids => Array.Exists(ids, id => StringTable.aca(id) == name));
            return index < 0 || LicenseActivator.FeatureFlags[index];
        }

        #region Folders
        public static bool IsPortable()
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, StringTable.aca(1626814198)));
        }

        private static string EnsureFolder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Settings, licence and hand-over files.</summary>
        public static string GetDataFolder()
        {
            return EnsureFolder(IsPortable() ? AppContext.BaseDirectory : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WinFi"));
        }

        /// <summary>The archive of recorded captures.</summary>
        public static string GetTempFolder()
        {
            return EnsureFolder(Path.Combine(GetDataFolder(), "Archive"));
        }

        public static string GetLogFolder()
        {
            return EnsureFolder(Path.Combine(GetDataFolder(), "Logs"));
        }

        /// <summary>Returns the log and scratch folder, emptied first when clear is set.</summary>
        public static string ResetLogFolder(bool clear)
        {
            string folder = GetLogFolder();
            if (clear)
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    try { File.Delete(file); } catch (IOException) { }
                }
            }
            return folder;
        }
        #endregion

        /// <summary>AP names by BSSID, kept for beacons that do not name their AP.</summary>
        public static Dictionary<string, string> GetLocalStrings()
        {
            return localStrings;
        }

        #region Log
        private static readonly object logLock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCallerName()
        {
            return new StackFrame(1).GetMethod()?.Name;
        }

        public static void LogException(string source, string caller, Exception ex)
        {
            WriteLog(string.Format("{0} ERROR {1}.{2}: {3}", DateTime.Now.ToString("s"), source, caller, ex));
        }

        public static void LogMessage(string source, string context, string message)
        {
            WriteLog(string.Format("{0} {1}.{2}: {3}", DateTime.Now.ToString("s"), source, context, message));
        }

        private static void WriteLog(string line)
        {
            Debug.WriteLine(line);
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(Path.Combine(GetDataFolder(), "WinFi.log"), line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
        #endregion

        #region Theme
        /// <summary>
        /// The 256-colour palette (16 system colours, a 6×6×6 cube, 24 greys) that the settings index.
        /// </summary>
        private static void BuildThemeColors()
        {
            ThemeColors.Clear();
            for (int i = 0; i < 256; i++)
            {
                Color color;
                if (i < 16)
                {
                    byte level = (byte)((i & 8) != 0 ? 255 : 128);
                    color = i == 7 ? Color.FromRgb(192, 192, 192) : i == 8 ? Color.FromRgb(128, 128, 128)
                        : Color.FromRgb((i & 1) != 0 ? level : (byte)0, (i & 2) != 0 ? level : (byte)0, (i & 4) != 0 ? level : (byte)0);
                }
                else if (i < 232)
                {
                    int c = i - 16;
                    color = Color.FromRgb(CubeLevel(c / 36), CubeLevel(c / 6 % 6), CubeLevel(c % 6));
                }
                else
                {
                    byte grey = (byte)(8 + (i - 232) * 10);
                    color = Color.FromRgb(grey, grey, grey);
                }
                SolidColorBrush brush = new SolidColorBrush(color);
                brush.Freeze();
                LegendItem item = new LegendItem { Name = color.ToString(), Color = brush };
                item.SetSlot(i);
                ThemeColors.Add(item);
            }
        }

        private static byte CubeLevel(int step)
        {
            return (byte)(step == 0 ? 0 : 55 + step * 40);
        }

        private ThemeResourceDictionary themeDictionary;

        /// <summary>Merges the named theme's dictionary (Themes/Light.xaml or Themes/Dark.xaml) in place of the current one.</summary>
        private void MergeThemeDictionary(string themeName)
        {
            if (themeDictionary != null && themeDictionary.ThemeName == themeName)
            {
                return;
            }
            ThemeResourceDictionary next = new ThemeResourceDictionary { ThemeName = themeName };
            next.Source = new Uri("/WinFi;component/Themes/" + themeName + ".xaml", UriKind.Relative);
            if (themeDictionary != null)
            {
                Resources.MergedDictionaries.Remove(themeDictionary);
            }
            Resources.MergedDictionaries.Add(next);
            themeDictionary = next;
        }

        /// <summary>Rebuilds the palette, the theme dictionary and the theme brushes from the current theme.</summary>
        public void ReloadThemeDictionary()
        {
            try
            {
                if (ThemeColors.Count == 0)
                {
                    BuildThemeColors();
                }
                WinFi.helper.Visuals visuals = GetSettingsHost().GetSettings().Visuals;
                MergeThemeDictionary(visuals.Theme == 0 ? "Light" : "Dark");
                WinFi.helper.ThemeColors theme = visuals.Colors[visuals.Theme];
                AccentBrush = ThemeColors[theme.PrimaryAccent].Color;
                HighlightBrush = ThemeColors[theme.Color_HighLight].Color;
                RssiBrush = ThemeColors[theme.RSSI].Color;
                SnrBrush = ThemeColors[theme.SNR].Color;
                SignalQualityBrush = ThemeColors[theme.SignalQuality].Color;
                ChannelUtilizationBrush = ThemeColors[theme.ChannelUtilization].Color;
                ForegroundBrush = ThemeColors[theme.Font_Available].Color;
                UnreachableFontBrush = ThemeColors[theme.Font_Unreachable].Color;
                SurfaceBrush = (SolidColorBrush)themeDictionary["WindowForegroundBrush"];
                BorderBrush = ThemeColors[theme.Selection].Color;
            }
            catch (Exception ex)
            {
                LogException(logSource, GetCallerName(), ex);
            }
        }
        #endregion
    }
}

