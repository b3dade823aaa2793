/*
 * Supplies the brushes and line styles the spectrum view draws with, and the frequency geometry
 * that decides whether a channel range overlaps the connected network. Each brush getter builds
 * its brush from theme settings on first call and caches it in a field, so later calls return that
 * instance without rereading settings. IsOverlapping uses ComputeChannelBounds and keeps the
 * connected network's band in HoveredBand and its bounds in PlacedCount and SkippedCount, reusing
 * them across calls.
 */
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WinFi.Shared.Controls.Spectrum.Common;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using WinFi;

namespace Spectrum.Views
{
	public sealed partial class SpectrumView2 : UserControl
	{
		/// <summary>
		/// Kinds 0, 1 and 2 select the signal strength, SNR and signal quality brushes, and any
		/// other value falls back to channel utilization. Every marker gets thickness 0.5.
		/// </summary>
		private    LineStyle CreateMarker(int kind) { LineStyle marker; if (kind == 0) { marker = new LineStyle { Color = WinFiApp.SignalStrengthBrush }; } else if (kind == 1) { marker = new LineStyle { Color = WinFiApp.SnrBrush }; } else if (kind == 2) { marker = new LineStyle { Color = WinFiApp.SignalQualityBrush }; } else { marker = new LineStyle { Color = WinFiApp.ChannelUtilizationBrush }; } marker.Thickness(0.5); return marker; }
		private    LineStyle CreateBorderLine() { var line = new LineStyle { Color = WinFiApp.BorderBrush }; line.Thickness(0.2); return line; }
		/// <summary>
		/// Takes the current theme's Selection index into ThemeColors and clones that brush, so
		/// setting opacity leaves the shared theme brush unchanged.
		/// </summary>
		public    SolidColorBrush GetSelectionBrush() { if (selectionBrush == null) { selectionBrush = WinFiApp.ThemeColors.ElementAt(WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Selection).Color.Clone(); selectionBrush.Opacity = opacity; } return selectionBrush; }
		/// <summary>
		/// Theme 0 gives white and any other theme gives black, and the chosen system brush is
		/// cached as is.
		/// </summary>
		public    SolidColorBrush GetTextBrush() { if (textBrush == null) { if (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0) { textBrush = Brushes.White; } else { textBrush = Brushes.Black; } } return textBrush; }
		public    SolidColorBrush GetConnectedTextBrush() { if (connectedTextBrush == null) { connectedTextBrush = WinFiApp.ThemeColors.ElementAt(WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Connected).Color.Clone(); connectedTextBrush.Opacity = opacity; } return connectedTextBrush; }
		public    SolidColorBrush GetBackgroundBrush() { if (backgroundBrush == null) { if (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0) { backgroundBrush = Brushes.White; } else { backgroundBrush = Brushes.Black; } } return backgroundBrush; }
		public    SolidColorBrush GetTransparentBrush() { if (transparentBrush == null) { transparentBrush = new SolidColorBrush(Colors.Transparent); transparentBrush.Opacity = opacity; } return transparentBrush; }
		public    SolidColorBrush GetGrayBrush() { if (grayBrush == null) { grayBrush = Brushes.Gray; } return grayBrush; }
		/// <summary>
		/// After picking yellow for theme 0 or orange otherwise, it rebuilds the colour at full
		/// alpha in a new brush, so this view holds its own instance rather than the shared system
		/// brush.
		/// </summary>
		public    SolidColorBrush GetWarningBrush() { if (warningBrush == null) { warningBrush = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.Yellow : Brushes.Orange; warningBrush = new SolidColorBrush(Color.FromArgb(255, warningBrush.Color.R, warningBrush.Color.G, warningBrush.Color.B)); } return warningBrush; }
		public    SolidColorBrush GetErrorBrush() { if (errorBrush == null) { errorBrush = Brushes.Red; errorBrush = new SolidColorBrush(Color.FromArgb(255, errorBrush.Color.R, errorBrush.Color.G, errorBrush.Color.B)); } return errorBrush; }
		/// <summary>
		/// Uses the band's table entry for the network's centre channel: if that entry has the
		/// network's width, its lower and upper frequencies apply. Otherwise, on the band named
		/// 2.4GHz with a different secondary channel, the range runs 20 from the centre toward the
		/// secondary, so centre 2437 with a higher secondary gives 2437 to 2457. Every other case
		/// sets start and end to the centre. If the centre channel is absent, the lookup throws
		/// inside the try and start and end stay unchanged.
		/// </summary>
		private    void ComputeChannelBounds(Graph_Setup band, WiFi_Model network, ref int start, ref int end) { try { if (band.Channels.ContainsKey(network.CenterChannel)) { if (band.Channels[network.CenterChannel].Width != null) { if (band.Channels[network.CenterChannel].Width.ContainsKey(network.ChannelWidth)) { start = band.Channels[network.CenterChannel].Width[network.ChannelWidth].GetLowerFrequency(); end = band.Channels[network.CenterChannel].Width[network.ChannelWidth].GetUpperFrequency(); } else { if (band.Name == "2.4GHz") { if (network.SecondaryChannel != network.CenterChannel) { if (network.SecondaryChannel > network.CenterChannel) { start = band.Channels[network.CenterChannel].GetCenterFrequency(); end = band.Channels[network.CenterChannel].GetCenterFrequency() + 20; } else { start = band.Channels[network.CenterChannel].GetCenterFrequency() - 20; end = band.Channels[network.CenterChannel].GetCenterFrequency(); } } else { start = band.Channels[network.CenterChannel].GetCenterFrequency(); end = band.Channels[network.CenterChannel].GetCenterFrequency(); } } else { start = band.Channels[network.CenterChannel].GetCenterFrequency(); end = band.Channels[network.CenterChannel].GetCenterFrequency(); } } } else { start = band.Channels[network.CenterChannel].GetCenterFrequency(); end = band.Channels[network.CenterChannel].GetCenterFrequency(); } } else { start = band.Channels[network.CenterChannel].GetCenterFrequency(); end = band.Channels[network.CenterChannel].GetCenterFrequency(); } } catch { } }
		/// <summary>
		/// Any failure reading the connected network counts as no match.
		/// </summary>
		private    bool IsCenterChannel(int channel) { try { return WinFiApp.GetRuntimeContext().Network.CenterChannel == channel; } catch { return false; } }
		/// <summary>
		/// While HoveredBand is null, it is chosen from the connected network. From frequency 5955
		/// up, channels 1–93, 97–113, 117–185 and 189–233 pick Band6A to Band6D. Below that,
		/// channels up to 13 pick Band24, and 32–48, 52–64, 100–144 and 149–165 pick Band5A to
		/// Band5D. Other channels leave it null, so the access throws and false is returned. Bounds
		/// are recomputed only while either count is zero, and a different band name returns false.
		/// On 2.4GHz both ranges widen by 10: connected centre 2437 spans 2427–2447, and a
		/// candidate at 2442 (2432–2452) overlaps because its start lies inside.
		/// </summary>
		private    bool IsOverlapping(Graph_Setup band, int start, int end) { try { if (HoveredBand == null) { if (WinFiApp.GetRuntimeContext().Network.Frequency >= 5955) { if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 1 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 93) { HoveredBand = Band6A; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 97 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 113) { HoveredBand = Band6B; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 117 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 185) { HoveredBand = Band6C; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 189 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 233) { HoveredBand = Band6D; } } else { if (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 13) { HoveredBand = Band24; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 32 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 48) { HoveredBand = Band5A; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 52 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 64) { HoveredBand = Band5B; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 100 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 144) { HoveredBand = Band5C; } else if (WinFiApp.GetRuntimeContext().Network.CenterChannel >= 149 && WinFiApp.GetRuntimeContext().Network.CenterChannel <= 165) { HoveredBand = Band5D; } } } if (PlacedCount == 0 || SkippedCount == 0) { ComputeChannelBounds(HoveredBand, WinFiApp.GetRuntimeContext().Network, ref PlacedCount, ref SkippedCount); if (HoveredBand.Name == "2.4GHz") { PlacedCount -= 10; SkippedCount += 10; } } if (band.Name != HoveredBand.Name) { return false; } if (HoveredBand.Name == "2.4GHz") { start -= 10; end += 10; } if (start > PlacedCount && start < SkippedCount) { return true; } else if (end > PlacedCount && end <= SkippedCount) { return true; } else if (start == PlacedCount && end == SkippedCount) { return true; } else if (start < PlacedCount && end > SkippedCount) { return true; } } catch { } return false; }
		
		private    void Redraw() { DrawSpectrum(true); }
	}
}
