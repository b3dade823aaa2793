using System.Windows.Media;

namespace Spectrum.Views
{
    /// <summary>The members of the application that the spectrum and signal graphs use.</summary>
    public partial class WinFiApp
    {
        /// <summary>The RSSI colour under the names the graphs give it.</summary>
        public static SolidColorBrush SignalStrengthBrush => RssiBrush;
    }
}
