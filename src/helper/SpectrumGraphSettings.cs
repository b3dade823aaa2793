/*
 * Serializable spectrum graph options: a 3D flag, signal and caption type numbers, UNII auto-hide,
 * and three caption visibility flags.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class SpectrumGraphSettings
    {
        public SpectrumGraphSettings() { }
        public bool is3D { get; set; }
        public int SignalType { get; set; }
        public int CaptionType { get; set; }
        public bool AutoHideUNIIs { get; set; }
        public bool Caption_CoChannels { get; set; }
        public bool Caption_OverlappingChannels { get; set; }
        public bool Caption_Others { get; set; }
    }
}
