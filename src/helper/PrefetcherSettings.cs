/*
 * Serializable prefetcher options: use and start-with-Windows flags, background recording and
 * roaming analysis flags, an AnalyzerMode and two stored network hashes.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class PrefetcherSettings
    {
        public PrefetcherSettings() { }
        public bool usePrefetcher { get; set; }
        public bool loadPrefetcherWithWindows { get; set; }
        public bool enableBackgroundRecording { get; set; }
        public bool BackgroundRoamingAnalysys { get; set; }
        public AnalyzerMode AnalyzerMode { get; set; }
        public int SelectedNetworkHash { get; set; }
        public int SelectedSessionNetworkHash { get; set; }
    }
}
