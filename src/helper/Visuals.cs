/*
 * Serializable visual settings: a theme number and an array of ThemeColors. Each ThemeColors entry
 * stores its accent, selection, signal and font colors as integers, and an acrylic transparency as
 * a double.
 */
using System.Windows;
using System.Windows.Media;
using WinFi.Shared.MVVM;

namespace WinFi.helper
{
    [System.Serializable]
    public class ThemeColors
    {
        public ThemeColors()
        {
            
        }
        public int PrimaryAccent { get; set; }
        public int Selection { get; set; }
        public int RSSI { get; set; }
        public int SNR { get; set; }
        public int SignalQuality { get; set; }
        public int ChannelUtilization { get; set; }
        public int Font_Connected { get; set; }
        public int Font_Available { get; set; }
        public int Font_Unreachable { get; set; }
        public int Color_Acrylic { get; set; }
        public int Color_HighLight { get; set; }
        public double Transperency_Acrylic { get; set; }

    }
    [System.Serializable]
    public class Visuals
    {
        public Visuals() { }
        public int Theme { get; set; }
        public ThemeColors[] Colors { get; set; }
    }

}
