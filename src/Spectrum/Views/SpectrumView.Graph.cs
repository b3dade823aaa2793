/*
 * Builds and refreshes a 3D spectrum graph of the Wi-Fi networks listed in the analyzer grid.
 * UpdateGraph reads the grid records and drops unreachable networks. It orders them by the metric
 * chosen through MetricIndex (0 RSSI, 1 SNR, 2 link quality, 3 channel utilization) and places
 * each on one band graph setup by frequency and center channel. It then creates or updates a
 * Spectrum3DItem whose trapezoid corners come from ComputeChannelSpan and the graph's frequency
 * scale. Items are found again through models.Map, keyed by the network hash code string, and
 * HashCodeKeys holds those hash codes concatenated into one string. Colors come from brushes built
 * on first use from the current theme and kept in fields, and CountVisibleNetworks repeats the
 * band and visibility filtering to count networks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Resources;
using System.Windows.Threading;
using HelixToolkit.Wpf;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using WinFi;
using WinFi.Controls;
using WinFi.Controls.Spectrum.Spectrum3D;
using WinFi.Shared.Controls.Spectrum.Common;

namespace Spectrum.Views
{
  public sealed partial class SpectrumView : UserControl, IComponentConnector
  {
    /// <summary>
    /// Resets the per-pass state, prunes stale visuals, then creates or updates one item per
    /// drawable network. Any exception ends the rest of the pass without being reported, so items
    /// already processed keep their new values and later ones keep their old ones.
    /// </summary>
    private void UpdateGraph()
    {
      try
      {
        // Emptying HashCodeKeys makes every network in this pass count as new, so each one gets a
        // freshly created item.
        if (ClearOnRefresh)
        {
          HashCodeKeys = string.Empty;
          models.RemoveHelperVisuals();
        }
        // These are rebuilt on every pass, so NetworksPerGraph counts only the networks drawn in
        // this pass.
        NetworksPerGraph = new Dictionary<string, int>();
        MinBound = 0.0;
        MaxBound = 0.0;
        LastGraph = null;
        // In incremental mode, visuals whose name contains the marker string are checked against
        // the view state's HashCode_List, and those no longer listed are dropped.
        if (!ClearOnRefresh)
        {
          // Stale visuals are gathered first and removed after the loop, so models.List is not
          // changed while it is being enumerated.
          ObservableCollection<ModelVisual3D> staleVisuals = new ObservableCollection<ModelVisual3D>();
          foreach (ModelVisual3D modelVisual3D in models.List)
          {
            if (AttachedProperties.GetName(modelVisual3D).Contains(ResourceStrings.aca(1626863596)))
            {
              // The hash code is recovered by stripping the marker from the visual's name.
              string hashCode = AttachedProperties.GetName(modelVisual3D).Replace(ResourceStrings.aca(1626863596), string.Empty);
              if (!WinFiApp.GetViewState().HashCode_List.Contains(hashCode))
              {
                staleVisuals.Add(modelVisual3D);
                models.Map.Remove(hashCode);
                // Removing the hash code from HashCodeKeys makes the network count as new again if
                // it returns in a later pass.
                HashCodeKeys = HashCodeKeys.Replace(hashCode, string.Empty);
              }
            }
          }
          foreach (ModelVisual3D child in staleVisuals)
            models.List.Remove(child);
        }
        // Collects the grid's current records, skipping networks flagged unreachable.
        List<WiFi_Model> networks = new List<WiFi_Model>();
        foreach (RecordEntry record in (RecordsListBase) AnalyzerPage.DataGrid.View.Records)
        {
          if (!((WiFi_Model) record.Data).IsUnreachable)
            networks.Add((WiFi_Model) record.Data);
        }
        // Sorting is descending, so the strongest value comes first and gets the lowest yIndex.
        // For example, RSSI -40 goes before -70. Any other MetricIndex value keeps the grid's
        // order.
        if (MetricIndex == 0)
          networks = new List<WiFi_Model>(networks.OrderByDescending<WiFi_Model, int>(network => network.RSSI));
        else if (MetricIndex == 1)
          networks = new List<WiFi_Model>(networks.OrderByDescending<WiFi_Model, int>(network => network.SNR));
        else if (MetricIndex == 2)
          networks = new List<WiFi_Model>(networks.OrderByDescending<WiFi_Model, int>(network => network.LinkQuality));
        else if (MetricIndex == 3)
          networks = new List<WiFi_Model>(networks.OrderByDescending<WiFi_Model, int>(network => network.ChannelUtilization));
        // yIndex is raised only for visible networks, giving each drawn item its own row.
        // channelNumbers collects the raw metric values of the items redrawn in this pass.
        int yIndex = 0;
        channelNumbers = new List<int>();
        foreach (WiFi_Model wiFiModel in networks)
        {
          Graph_Setup graphSetup = null;
          // At 5955 and above, the Band5 setups are chosen by center channel; otherwise the Band24
          // setups are. A channel in none of the ranges (for example 14 to 31 below 5955) leaves
          // graphSetup null, and that network is skipped.
          if (wiFiModel.Frequency >= 5955U)
          {
            if (wiFiModel.CenterChannel <= 93)
              graphSetup = Band5LowGraph;
            else if (wiFiModel.CenterChannel >= 97 && wiFiModel.CenterChannel <= 113)
              graphSetup = Band5MidGraph;
            else if (wiFiModel.CenterChannel >= 117 && wiFiModel.CenterChannel <= 185)
              graphSetup = Band5HighGraph;
            else if (wiFiModel.CenterChannel >= 189 && wiFiModel.CenterChannel <= 233)
              graphSetup = Band5TopGraph;
          }
          else if (wiFiModel.CenterChannel <= 13)
            graphSetup = Band24LowGraph;
          else if (wiFiModel.CenterChannel >= 32 && wiFiModel.CenterChannel <= 48)
            graphSetup = Band24MidGraph;
          else if (wiFiModel.CenterChannel >= 52 && wiFiModel.CenterChannel <= 64)
            graphSetup = Band24HighGraph;
          else if (wiFiModel.CenterChannel >= 100 && wiFiModel.CenterChannel <= 144)
            graphSetup = Band24UpperGraph;
          else if (wiFiModel.CenterChannel >= 149 && wiFiModel.CenterChannel <= 165)
            graphSetup = Band24TopGraph;
          // The network is drawn only if the chosen graph defines its center channel.
          if (graphSetup != null && graphSetup.Channels.ContainsKey(wiFiModel.CenterChannel))
          {
            bool isNew = false;
            Spectrum3DItem spectrum3Ditem = null;
            if (!HashCodeKeys.Contains(wiFiModel.HashCode.ToString()))
            {
              isNew = true;
              spectrum3Ditem = new Spectrum3DItem();
            }
            else
            {
              isNew = false;
              // The hash code may be in HashCodeKeys without an entry in models.Map; in that case
              // a new item is created and treated as new.
              if (models.Map.ContainsKey(wiFiModel.HashCode.ToString()))
                spectrum3Ditem = models.Map[wiFiModel.HashCode.ToString()];
              if (spectrum3Ditem == null)
              {
                isNew = true;
                spectrum3Ditem = new Spectrum3DItem();
              }
            }
            if (spectrum3Ditem != null)
            {
              bool isVisible;
              // For channel utilization, a network is shown only when BSSLoad is 0 and the BSS
              // load element carries a nonzero ChannelUtilization. For every other metric it is
              // always shown.
              if (MetricIndex == 3)
              {
                isVisible = MetricIndex == 3 && wiFiModel.BSSLoad == 0 && wiFiModel.IeSettings.ieee80211_bssload.ChannelUtilization.GetValueOrDefault() != 0U && wiFiModel.IeSettings.ieee80211_bssload.ChannelUtilization.HasValue;
              }
              else
                isVisible = true;
              if (isVisible)
              {
                ++yIndex;
                string signal = string.Empty;
                if (MetricIndex == 0)
                  signal = wiFiModel.RSSI.ToString();
                if (MetricIndex == 1)
                  signal = wiFiModel.SNR.ToString();
                if (MetricIndex == 2)
                  signal = wiFiModel.LinkQuality.ToString();
                if (MetricIndex == 3)
                  signal = wiFiModel.ChannelUtilization.ToString();
                // Tallies how many drawn networks fall on each graph, keyed by the graph's Name.
                if (NetworksPerGraph.ContainsKey(graphSetup.Name))
                  ++NetworksPerGraph[graphSetup.Name];
                else
                  NetworksPerGraph[graphSetup.Name] = 1;
                bool isSelected = false;
                // Selected means the runtime context's current network has the same hash code.
                // Connected means the BSSID equals the view state's Connected_MAC.
                if (WinFiApp.GetRuntimeContext().Network != null && WinFiApp.GetRuntimeContext().Network.HashCode == wiFiModel.HashCode)
                  isSelected = true;
                bool isConnected = false;
                if (wiFiModel.BSSID == WinFiApp.GetViewState().Connected_MAC)
                  isConnected = true;
                bool needsUpdate = false;
                // Geometry is rebuilt when the item is new, when any shown property differs from
                // the stored data, or when the item was co-channel or overlapping last time. That
                // last case is included because those flags are worked out again on each update.
                if (isNew || spectrum3Ditem.Data.Selected != isSelected || (spectrum3Ditem.Data.Connected != isConnected || spectrum3Ditem.Data.Signal != signal) || (spectrum3Ditem.Data.Channel != wiFiModel.CenterChannel || spectrum3Ditem.Data.SecondaryChannel != wiFiModel.SecondaryChannel || (spectrum3Ditem.Data.ChannelWidth != wiFiModel.ChannelWidth || spectrum3Ditem.Data.YIndex != yIndex)) || (spectrum3Ditem.Data.CoChannel || spectrum3Ditem.Data.OverlappingChannel))
                  needsUpdate = true;
                if (needsUpdate)
                {
                  // Metrics 2 and 3 use the same format string.
                  string signalFormat = string.Empty;
                  if (MetricIndex == 0)
                    signalFormat = ResourceStrings.aca(1626850455);
                  if (MetricIndex == 1)
                    signalFormat = ResourceStrings.aca(1626850533);
                  if (MetricIndex == 2)
                    signalFormat = ResourceStrings.aca(1626850544);
                  if (MetricIndex == 3)
                    signalFormat = ResourceStrings.aca(1626850544);
                  // metricValue sets the bar height as 100 - |metricValue|. RSSI is clamped at
                  // -100, so -65 gives a height of 35 and -110 gives 0. For the other metrics
                  // metricValue is 100 - value, so an SNR of 30 gives 70 and then a height of 30.
                  int metricValue = 0;
                  if (MetricIndex == 0)
                  {
                    metricValue = wiFiModel.RSSI < -100 ? -100 : wiFiModel.RSSI;
                    channelNumbers.Add(wiFiModel.RSSI);
                  }
                  if (MetricIndex == 1)
                  {
                    metricValue = 100 - wiFiModel.SNR;
                    channelNumbers.Add(wiFiModel.SNR);
                  }
                  if (MetricIndex == 2)
                  {
                    metricValue = 100 - wiFiModel.LinkQuality;
                    channelNumbers.Add(wiFiModel.LinkQuality);
                  }
                  if (MetricIndex == 3)
                  {
                    metricValue = 100 - wiFiModel.ChannelUtilization;
                    channelNumbers.Add(wiFiModel.ChannelUtilization);
                  }
                  int spanStart = 0;
                  int spanEnd = 0;
                  // If ComputeChannelSpan fails, spanStart and spanEnd stay 0.
                  ComputeChannelSpan(graphSetup, wiFiModel, ref spanStart, ref spanEnd);
                  double height = 100.0 - Math.Abs((double) metricValue);
                  // Frequencies map to x as left + (f - Frequency_Start) * Frequency_Step, widened
                  // by 10 steps on each side. For example, with left 0, start 2400, step 2 and a
                  // span of 2412..2412, the base runs from 4 to 44.
                  double bottomLeft = graphSetup.left + (spanStart - graphSetup.Frequency_Start) * graphSetup.Frequency_Step - 10.0 * graphSetup.Frequency_Step;
                  double bottomRight = graphSetup.left + (spanEnd - graphSetup.Frequency_Start) * graphSetup.Frequency_Step + 10.0 * graphSetup.Frequency_Step;
                  // The top edge is inset by one sixth of the base width on the graph named by the
                  // resource string, and by one tenth elsewhere. With a base of 4..44 and the
                  // tenth inset, the top runs from 8 to 40.
                  double topLeft = graphSetup.Name == ResourceStrings.aca(1626849430) ? bottomLeft + (bottomRight - bottomLeft) / 6.0 : bottomLeft + (bottomRight - bottomLeft) / 10.0;
                  double topRight = graphSetup.Name == ResourceStrings.aca(1626849430) ? bottomRight - (bottomRight - bottomLeft) / 6.0 : bottomRight - (bottomRight - bottomLeft) / 10.0;
                  double frequency = wiFiModel.Frequency;
                  double centerX = graphSetup.left + (frequency - graphSetup.Frequency_Start) * graphSetup.Frequency_Step;
                  // For this one 802.11 type string, the top inset is a fixed 5 frequency steps
                  // instead of a fraction of the base width.
                  if (wiFiModel.Type80211String == ResourceStrings.aca(1626851247))
                  {
                    topLeft = bottomLeft + 5.0 * graphSetup.Frequency_Step;
                    topRight = bottomRight - 5.0 * graphSetup.Frequency_Step;
                  }
                  // CaptionType 0 shows the SSID, 1 shows the BSSID, and any other value shows the
                  // vendor.
                  spectrum3Ditem.Data.Caption = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType == 0 ? wiFiModel.SSID : (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType == 1 ? wiFiModel.BSSID : wiFiModel.Vendor);
                  spectrum3Ditem.Data.BL = bottomLeft;
                  spectrum3Ditem.Data.TL = topLeft;
                  spectrum3Ditem.Data.BR = bottomRight;
                  spectrum3Ditem.Data.TR = topRight;
                  spectrum3Ditem.Data.CL = centerX;
                  // TC is the midpoint of the top edge.
                  spectrum3Ditem.Data.TC = topLeft + (topRight - topLeft) / 2.0;
                  spectrum3Ditem.Data.Z = height;
                  spectrum3Ditem.Data.YIndex = yIndex;
                  spectrum3Ditem.Data.Selected = isSelected;
                  spectrum3Ditem.Data.Connected = isConnected;
                  spectrum3Ditem.Data.HashCode = wiFiModel.HashCode;
                  spectrum3Ditem.Data.Signal = signal;
                  spectrum3Ditem.Data.SignalFormat = signalFormat;
                  spectrum3Ditem.Data.Channel = wiFiModel.CenterChannel;
                  spectrum3Ditem.Data.SecondaryChannel = wiFiModel.SecondaryChannel;
                  spectrum3Ditem.Data.ChannelWidth = wiFiModel.ChannelWidth;
                  // Both flags are cleared so that only the branch taken below can set one of
                  // them.
                  spectrum3Ditem.Data.CoChannel = false;
                  spectrum3Ditem.Data.OverlappingChannel = false;
                  // Color priority: a selected or connected item, or any item while no network is
                  // selected, gets normal colors. Otherwise an item on the same center channel as
                  // the selected network gets co-channel colors. Failing that, an item whose base
                  // falls in the highlight band gets overlap colors, and any remaining item gets
                  // normal colors.
                  if (spectrum3Ditem.Data.Selected || spectrum3Ditem.Data.Connected || WinFiApp.GetRuntimeContext().Network == null)
                  {
                    spectrum3Ditem.Data.Frame_Color = spectrum3Ditem.Data.Selected ? SelectedFrameColor() : (spectrum3Ditem.Data.Connected ? ConnectedFrameColor() : DefaultFrameColor());
                    spectrum3Ditem.Data.Fill_Color = spectrum3Ditem.Data.Selected ? SelectedFillColor() : (spectrum3Ditem.Data.Connected ? ConnectedFillColor() : DefaultFillColor());
                    spectrum3Ditem.Data.ChannelIndicator_Color = spectrum3Ditem.Data.Selected || spectrum3Ditem.Data.Connected ? ChannelIndicatorColor() : ChannelIndicatorColor();
                  }
                  else if (IsConnectedChannel(wiFiModel.CenterChannel))
                  {
                    spectrum3Ditem.Data.CoChannel = true;
                    spectrum3Ditem.Data.Frame_Color = CoChannelFrameColor();
                    spectrum3Ditem.Data.Fill_Color = CoChannelFillColor();
                    spectrum3Ditem.Data.ChannelIndicator_Color = CoChannelFrameColor();
                  }
                  else if (IsInHighlightBand(graphSetup, bottomLeft, bottomRight))
                  {
                    spectrum3Ditem.Data.OverlappingChannel = true;
                    spectrum3Ditem.Data.Frame_Color = OverlapFrameColor();
                    spectrum3Ditem.Data.Fill_Color = OverlapFillColor();
                    spectrum3Ditem.Data.ChannelIndicator_Color = OverlapFrameColor();
                  }
                  else
                  {
                    spectrum3Ditem.Data.Frame_Color = spectrum3Ditem.Data.Selected ? SelectedFrameColor() : (spectrum3Ditem.Data.Connected ? ConnectedFrameColor() : DefaultFrameColor());
                    spectrum3Ditem.Data.Fill_Color = spectrum3Ditem.Data.Selected ? SelectedFillColor() : (spectrum3Ditem.Data.Connected ? ConnectedFillColor() : DefaultFillColor());
                    spectrum3Ditem.Data.ChannelIndicator_Color = spectrum3Ditem.Data.Selected || spectrum3Ditem.Data.Connected ? ChannelIndicatorColor() : ChannelIndicatorColor();
                  }
                  // Existing items only rebuild their geometry. New items have their hash code
                  // appended to HashCodeKeys, are created and are added to models.
                  if (!isNew)
                    spectrum3Ditem.update_Geometry(GeometryRevision);
                  else
                  {
                    HashCodeKeys += wiFiModel.HashCode.ToString();
                    spectrum3Ditem.create(GeometryRevision);
                    models.AddItem(spectrum3Ditem);
                  }
                }
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Each color method builds its brush on the first call and returns the same instance while the
    /// field is non-null, so theme settings are read only at that point. Here the selection color
    /// is taken from the theme palette by index and rebuilt with BrushAlpha.
    /// </summary>
    public SolidColorBrush SelectedFillColor()
    {
      if (bandBrush1 == null)
      {
        bandBrush1 = (WinFiApp.ThemeColors.ElementAt<LegendItem>(WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Selection)).Color.Clone();
        bandBrush1 = new SolidColorBrush(Color.FromArgb(BrushAlpha, bandBrush1.Color.R, bandBrush1.Color.G, bandBrush1.Color.B));
      }
      return bandBrush1;
    }

    /// <summary>
    /// The opaque frame is white for theme 0 and black otherwise, rebuilt as a new brush rather
    /// than returned as the shared predefined one.
    /// </summary>
    public SolidColorBrush SelectedFrameColor()
    {
      if (bandBrush2 == null)
      {
        bandBrush2 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.White : Brushes.Black;
        bandBrush2 = new SolidColorBrush(Color.FromArgb(byte.MaxValue, bandBrush2.Color.R, bandBrush2.Color.G, bandBrush2.Color.B));
      }
      return bandBrush2;
    }

    public SolidColorBrush ConnectedFillColor()
    {
      if (bandBrush3 == null)
      {
        // Same pattern as the selection fill, but the palette index comes from the theme's
        // Font_Connected entry.
        bandBrush3 = (WinFiApp.ThemeColors.ElementAt<LegendItem>(WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Connected)).Color.Clone();
        bandBrush3 = new SolidColorBrush(Color.FromArgb(BrushAlpha, bandBrush3.Color.R, bandBrush3.Color.G, bandBrush3.Color.B));
      }
      return bandBrush3;
    }

    public SolidColorBrush ConnectedFrameColor()
    {
      if (bandBrush4 == null)
      {
        bandBrush4 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.White : Brushes.Black;
        bandBrush4 = new SolidColorBrush(Color.FromArgb(byte.MaxValue, bandBrush4.Color.R, bandBrush4.Color.G, bandBrush4.Color.B));
      }
      return bandBrush4;
    }

    /// <summary>
    /// The fill is dark gray for theme 0 and light gray otherwise, using BrushAlpha.
    /// </summary>
    public SolidColorBrush DefaultFillColor()
    {
      if (bandBrush5 == null)
        bandBrush5 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? new SolidColorBrush(Color.FromArgb(BrushAlpha, 35, 35, 35)) : new SolidColorBrush(Color.FromArgb(BrushAlpha, 225, 225, 225));
      return bandBrush5;
    }

    public SolidColorBrush DefaultFrameColor()
    {
      if (bandBrush6 == null)
        bandBrush6 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? new SolidColorBrush(Color.FromArgb(byte.MaxValue, 100, 100, 100)) : new SolidColorBrush(Color.FromArgb(byte.MaxValue, 50, 50, 50));
      return bandBrush6;
    }

    /// <summary>
    /// Alpha 75 out of 255 keeps the co-channel fill translucent, while the matching frame is
    /// opaque.
    /// </summary>
    public SolidColorBrush CoChannelFillColor()
    {
      if (channelBrush7 == null)
      {
        channelBrush7 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.Yellow : Brushes.Orange;
        channelBrush7 = new SolidColorBrush(Color.FromArgb(75, channelBrush7.Color.R, channelBrush7.Color.G, channelBrush7.Color.B));
      }
      return channelBrush7;
    }

    public SolidColorBrush CoChannelFrameColor()
    {
      if (channelBrush8 == null)
      {
        channelBrush8 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.Yellow : Brushes.Orange;
        channelBrush8 = new SolidColorBrush(Color.FromArgb(byte.MaxValue, channelBrush8.Color.R, channelBrush8.Color.G, channelBrush8.Color.B));
      }
      return channelBrush8;
    }

    /// <summary>
    /// Overlap uses red regardless of theme, with the same translucent fill and opaque frame split.
    /// </summary>
    public SolidColorBrush OverlapFillColor()
    {
      if (channelBrush9 == null)
      {
        channelBrush9 = Brushes.Red;
        channelBrush9 = new SolidColorBrush(Color.FromArgb(75, channelBrush9.Color.R, channelBrush9.Color.G, channelBrush9.Color.B));
      }
      return channelBrush9;
    }

    public SolidColorBrush OverlapFrameColor()
    {
      if (channelBrush10 == null)
      {
        channelBrush10 = Brushes.Red;
        channelBrush10 = new SolidColorBrush(Color.FromArgb(byte.MaxValue, channelBrush10.Color.R, channelBrush10.Color.G, channelBrush10.Color.B));
      }
      return channelBrush10;
    }

    /// <summary>
    /// NeutralFillColor and SecondaryNeutralColor produce identical colors but are cached in
    /// separate fields, so they are distinct brush instances.
    /// </summary>
    public SolidColorBrush NeutralFillColor()
    {
      if (bandBrush7 == null)
        bandBrush7 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? new SolidColorBrush(Color.FromArgb(byte.MaxValue, 35, 35, 35)) : new SolidColorBrush(Color.FromArgb(byte.MaxValue, 150, 150, 150));
      return bandBrush7;
    }

    public SolidColorBrush SecondaryNeutralColor()
    {
      if (bandBrush8 == null)
        bandBrush8 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? new SolidColorBrush(Color.FromArgb(byte.MaxValue, 35, 35, 35)) : new SolidColorBrush(Color.FromArgb(byte.MaxValue, 150, 150, 150));
      return bandBrush8;
    }

    public SolidColorBrush ChannelIndicatorColor()
    {
      if (bandBrush9 == null)
        bandBrush9 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? new SolidColorBrush(Color.FromArgb(byte.MaxValue, 100, 100, 100)) : new SolidColorBrush(Color.FromArgb(byte.MaxValue, 75, 75, 75));
      return bandBrush9;
    }

    /// <summary>
    /// Unlike the frame methods, this returns the shared predefined brush itself.
    /// </summary>
    public SolidColorBrush ForegroundColor()
    {
      if (bandBrush10 == null)
        bandBrush10 = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Brushes.White : Brushes.Black;
      return bandBrush10;
    }

    /// <summary>
    /// Maps a metric index to its brush: 0 RSSI, 1 SNR, 2 signal quality, and any other value
    /// channel utilization.
    /// </summary>
    private SolidColorBrush GetBandBrush(int index)
    {
      return index != 0 ? (index != 1 ? (index != 2 ? WinFiApp.ChannelUtilizationBrush : WinFiApp.SignalQualityBrush) : WinFiApp.SnrBrush) : WinFiApp.RssiBrush;
    }

    /// <summary>
    /// Applies the same band, channel and visibility rules as UpdateGraph, but only counts matches.
    /// Counting starts at 1, so an empty grid returns 1. If an exception occurs, the count reached
    /// so far is returned.
    /// </summary>
    private int CountVisibleNetworks()
    {
      int count = 1;
      try
      {
        foreach (RecordEntry record in (RecordsListBase) AnalyzerPage.DataGrid.View.Records)
        {
          WiFi_Model data = (WiFi_Model) record.Data;
          if (!data.IsUnreachable)
          {
            Graph_Setup graphSetup = null;
            if (data.Frequency >= 5955U)
            {
              if (data.CenterChannel >= 1 && data.CenterChannel <= 93)
                graphSetup = Band5LowGraph;
              else if (data.CenterChannel >= 97 && data.CenterChannel <= 113)
                graphSetup = Band5MidGraph;
              else if (data.CenterChannel >= 117 && data.CenterChannel <= 185)
                graphSetup = Band5HighGraph;
              else if (data.CenterChannel >= 189 && data.CenterChannel <= 233)
                graphSetup = Band5TopGraph;
            }
            else if (data.CenterChannel <= 13)
              graphSetup = Band24LowGraph;
            else if (data.CenterChannel >= 32 && data.CenterChannel <= 48)
              graphSetup = Band24MidGraph;
            else if (data.CenterChannel >= 52 && data.CenterChannel <= 64)
              graphSetup = Band24HighGraph;
            else if (data.CenterChannel >= 100 && data.CenterChannel <= 144)
              graphSetup = Band24UpperGraph;
            else if (data.CenterChannel >= 149 && data.CenterChannel <= 165)
              graphSetup = Band24TopGraph;
            if (graphSetup != null && graphSetup.Channels.ContainsKey(data.CenterChannel))
            {
              bool isVisible;
              if (MetricIndex == 3)
              {
                isVisible = MetricIndex == 3 && data.BSSLoad == 0 && data.IeSettings.ieee80211_bssload.ChannelUtilization.GetValueOrDefault() != 0U && data.IeSettings.ieee80211_bssload.ChannelUtilization.HasValue;
              }
              else
                isVisible = true;
              if (isVisible)
                ++count;
            }
          }
        }
      }
      catch
      {
      }
      return count;
    }

    private void ComputeChannelSpan(Graph_Setup graph, WiFi_Model network, ref int start, ref int end)
    {
      try
      {
        // If the channel's Width table has an entry for the network's width, that entry supplies
        // both ends of the span.
        if (graph.Channels[network.CenterChannel].Width != null)
        {
          if (graph.Channels[network.CenterChannel].Width.ContainsKey(network.ChannelWidth))
          {
            start = graph.Channels[network.CenterChannel].Width[network.ChannelWidth].vg();
            end = graph.Channels[network.CenterChannel].Width[network.ChannelWidth].vh();
          }
          else if (graph.Name == ResourceStrings.aca(1626849430))
          {
            if (network.SecondaryChannel != network.CenterChannel)
            {
              if (network.SecondaryChannel > network.CenterChannel)
              {
                start = graph.Channels[network.CenterChannel].GetFrequency();
                end = graph.Channels[network.CenterChannel].GetFrequency() + 20;
              }
              else
              {
                start = graph.Channels[network.CenterChannel].GetFrequency() - 20;
                end = graph.Channels[network.CenterChannel].GetFrequency();
              }
            }
            else
            {
              // Equal primary and secondary channels give a zero-width span at the center
              // frequency, which the caller then widens by 10 steps on each side.
              start = graph.Channels[network.CenterChannel].GetFrequency();
              end = graph.Channels[network.CenterChannel].GetFrequency();
            }
          }
          else
          {
            start = graph.Channels[network.CenterChannel].GetFrequency();
            end = graph.Channels[network.CenterChannel].GetFrequency();
          }
        }
        else
        {
          start = graph.Channels[network.CenterChannel].GetFrequency();
          end = graph.Channels[network.CenterChannel].GetFrequency();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns true when the runtime context's current network has this center channel. It returns
    /// false when there is no such network, because the resulting exception is caught.
    /// </summary>
    private bool IsConnectedChannel(int channel)
    {
      try
      {
        return WinFiApp.GetRuntimeContext().Network.CenterChannel == channel;
      }
      catch
      {
      }
      return false;
    }
  }
}
