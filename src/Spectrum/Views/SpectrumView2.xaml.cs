/*
 * Draws a spectrum chart of WiFi networks: signal-scale labels on both sides, channel numbers
 * under each shown band, band titles above the bands, and one shape per network placed by channel
 * frequency and signal value. RefreshSpectrumItems reads the analyzer grid's rows, maps each
 * network to a band by frequency and center channel, and adds or updates NetworkChannelItem
 * entries in SpectrumItemSource, which are tracked by HashCode in the AppliedHashKeys string. It
 * also rebuilds ChannelNameCounts, which AddBandLabel reads to put a network count in front of
 * each band title. Every method swallows its own exceptions, so a failure leaves a collection
 * holding whatever was added before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WinFi;
using WinFi.Shared.Controls.Spectrum.Common;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;
using WinFi.Shared.Controls.Spectrum;

namespace Spectrum.Views
{
    /// <summary>
    /// SpectrumView2.xaml
    /// </summary>
    public sealed partial class SpectrumView2 : UserControl
    {

        #region Draw Area

        /// <summary>
        /// Rebuilds the left and right scale labels, but only when axis labels are shown and the
        /// PlotCanvas size no longer matches the control's actual size. All spacing comes from
        /// Band24's top and bottom, so every band shares one vertical scale.
        /// </summary>
        private void DrawLevelLabels()
        {
            try
            {
                if (ShowAxisLabels)
                {
                    bool flag;

                    // A size mismatch is the only trigger here; when the sizes match,
                    // LevelLabels.List keeps its previous contents.
                    flag = (PlotCanvas.Width != this.ActualWidth || PlotCanvas.Height != this.ActualHeight);

                    if (flag)
                    {
                        // Sets the pixel gap between scale lines. For example, bottom 300, top 50
                        // and LevelSteps 10 give a gap of 25. A zero or negative result skips
                        // drawing.
                        double caption_steps = (Band24.bottom - Band24.top) / LevelSteps;

                        if (caption_steps > 0)
                        {
                            // A fresh collection replaces the old one, so labels from an earlier
                            // size do not build up.
                            LevelLabels.List = new System.Collections.ObjectModel.ObservableCollection<OverlayLabel>();

                            string btm_txt = string.Empty;
                            // The two bottom labels always use size 12. Only the scale labels
                            // shrink with height.
                            int font_size = 12;
                            int font_size_lvl;

                            // Picks the scale font size from the control height. A height of 210
                            // or more gives 14, 200 gives 12, 175 gives 10 (because the 175 bound
                            // belongs to the lower band), and 150 or less gives 8.
                            font_size_lvl = 14;
                            if (this.ActualHeight > 175 && this.ActualHeight < 210)
                                font_size_lvl = 12;
                            if (this.ActualHeight > 150 && this.ActualHeight <= 175)
                                font_size_lvl = 10;
                            if (this.ActualHeight <= 150)
                                font_size_lvl = 8;

                            // Picks the bottom caption from the signal type. A signal type outside
                            // 0 to 3 leaves it empty.
                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 0)
                                btm_txt = ResourceStrings.aca(1626850057);
                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 1)
                                btm_txt = ResourceStrings.aca(1626850076);
                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 2)
                                btm_txt = ResourceStrings.aca(1626850145);
                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3)
                                btm_txt = ResourceStrings.aca(1626850162);

                            // The same caption is placed in both bottom corners, 4 px in from the
                            // left edge and 4 px in from the right edge, at the full control
                            // height.
                            LevelLabels.List.Add(new OverlayLabel()
                            {
                                Text = btm_txt,
                                Width = 100,
                                StartX = 4,
                                StartY = this.ActualHeight,
                                FontSize = font_size,
                                Foreground = WinFiApp.SurfaceBrush
                            });

                            LevelLabels.List.Add(new OverlayLabel()
                            {
                                Text = btm_txt,
                                Width = 100,
                                StartX = this.ActualWidth - 4,
                                StartY = this.ActualHeight,
                                FontSize = font_size,
                                Foreground = WinFiApp.SurfaceBrush
                            });

                            string capn_str = string.Empty;

                            // Adds LevelSteps - 1 pairs of labels for the inner grid lines. The
                            // top and bottom edges get no scale number.
                            for (int i = 1; i < LevelSteps; i++)
                            {
                                if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 0)
                                {
                                    // For signal type 0 the number grows downward and has a
                                    // resource prefix. With i = 3 the text is that prefix followed
                                    // by "30".
                                    capn_str = ResourceStrings.aca(1626851165) + (i * 10).ToString();
                                }
                                if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 1)
                                {
                                    // For types 1 to 3 the number shrinks downward. With
                                    // LevelSteps 10, i = 1 gives "90" and i = 9 gives "10".
                                    capn_str = ((LevelSteps - i) * 10).ToString();
                                }
                                if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 2)
                                {
                                    capn_str = ((LevelSteps - i) * 10).ToString();
                                }
                                if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3)
                                {
                                    capn_str = ((LevelSteps - i) * 10).ToString();
                                }

                                // Moves each label 12 px above its grid line. With a gap of 25 and
                                // top 50, i = 1 lands at Y 63.
                                LevelLabels.List.Add(new OverlayLabel()
                                {
                                    Text = capn_str,
                                    Width = LabelWidth,
                                    StartX = 0,
                                    StartY = (i * caption_steps) + Band24.top - 12,
                                    FontSize = font_size_lvl,
                                    Foreground = WinFiApp.SurfaceBrush
                                });

                                // The mirror label is right-aligned by starting LabelWidth pixels
                                // in from the right edge.
                                LevelLabels.List.Add(new OverlayLabel()
                                {
                                    Text = capn_str,
                                    Width = LabelWidth,
                                    StartX = this.ActualWidth - LabelWidth,
                                    StartY = (i * caption_steps) + Band24.top - 12,
                                    FontSize = font_size_lvl,
                                    Foreground = WinFiApp.SurfaceBrush
                                });
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the channel-number labels on a canvas size mismatch, and only for bands whose
        /// flags are on. The 5 GHz and 6 GHz sub-bands also need their parent band flag.
        /// </summary>
        private void DrawChannelLabels()
        {
            try
            {
                bool flag;

                flag = (PlotCanvas.Width != this.ActualWidth || PlotCanvas.Height != this.ActualHeight);

                if (flag)
                {
                    // The collection is replaced before the bands are added. AddChannelLabels
                    // appends to whatever list is here now.
                    ChannelLabels.List = new System.Collections.ObjectModel.ObservableCollection<OverlayLabel>();

                    if (ShowBand24)
                        AddChannelLabels(Band24);

                    if (ShowBand5 && ShowBand5A)
                        AddChannelLabels(Band5A);

                    if (ShowBand5 && ShowBand5B)
                        AddChannelLabels(Band5B);

                    if (ShowBand5 && ShowBand5C)
                        AddChannelLabels(Band5C);

                    if (ShowBand5 && ShowBand5D)
                        AddChannelLabels(Band5D);

                    if (ShowBand6 && ShowBand6A)
                        AddChannelLabels(Band6A);

                    if (ShowBand6 && ShowBand6B)
                        AddChannelLabels(Band6B);

                    if (ShowBand6 && ShowBand6C)
                        AddChannelLabels(Band6C);

                    if (ShowBand6 && ShowBand6D)
                        AddChannelLabels(Band6D);
                }
            }
            catch { }
        }

        /// <summary>
        /// Appends a number label for each channel of one band that reports itself in view. Each
        /// label is placed on the band's pixel span by linear scaling of its frequency.
        /// </summary>
        private void AddChannelLabels(Graph_Setup graph_setup)
        {
            try
            {
                bool is_Two_Four = false;
                // When the band name equals this resource string and the band is narrower than 250
                // px, it is treated as crowded. Only keys 1, 3, 5, 7, 9, 11 and 13 are labelled,
                // so the numbers do not overlap.
                if (graph_setup.Name == ResourceStrings.aca(1626849430) && graph_setup.right - graph_setup.left < 250)
                    is_Two_Four = true;

                // Sets pixels per frequency unit. For example, left 50, right 250 and frequencies
                // 2400 to 2500 give 2. Equal start and end frequencies would divide by zero here.
                double XStep = (graph_setup.right - graph_setup.left) / (graph_setup.Frequency_End - graph_setup.Frequency_Start);

                foreach (var kvp in graph_setup.Channels)
                {
                    if (kvp.Value.Is_In_View())
                    {
                        if (!is_Two_Four ||
                            (is_Two_Four &&
                            (kvp.Key == 1 ||
                            kvp.Key == 3 ||
                            kvp.Key == 5 ||
                            kvp.Key == 7 ||
                            kvp.Key == 9 ||
                            kvp.Key == 11 ||
                            kvp.Key == 13)))
                        {
                            // Converts the channel frequency to X. Continuing the example, 2437
                            // gives 50 + 37 × 2 = 124, and the label then starts 25 px to the left
                            // at 99.
                            double X_1 = graph_setup.left + ((kvp.Value.GetFrequency() - graph_setup.Frequency_Start) * XStep);

                            ChannelLabels.List.Add(new OverlayLabel()
                            {
                                Text = kvp.Key.ToString(),
                                StartX = X_1 - 25,
                                StartY = graph_setup.bottom - 3,
                                FontSize = 12,
                                Foreground = WinFiApp.SurfaceBrush
                            });
                        }

                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the title above each shown band on every call, with no size check, using the
        /// same band and flag rules as DrawChannelLabels.
        /// </summary>
        private void DrawBandLabels()
        {
            try
            {
                BandLabels.List = new System.Collections.ObjectModel.ObservableCollection<CanvasLabel2>();

                if (ShowBand24)
                    AddBandLabel(Band24);

                if (ShowBand5 && ShowBand5A)
                    AddBandLabel(Band5A);

                if (ShowBand5 && ShowBand5B)
                    AddBandLabel(Band5B);

                if (ShowBand5 && ShowBand5C)
                    AddBandLabel(Band5C);

                if (ShowBand5 && ShowBand5D)
                    AddBandLabel(Band5D);

                if (ShowBand6 && ShowBand6A)
                    AddBandLabel(Band6A);

                if (ShowBand6 && ShowBand6B)
                    AddBandLabel(Band6B);

                if (ShowBand6 && ShowBand6C)
                    AddBandLabel(Band6C);

                if (ShowBand6 && ShowBand6D)
                    AddBandLabel(Band6D);
            }
            catch { }
        }

        /// <summary>
        /// Adds one title spanning the band's full pixel width, 15 px above its top. The title
        /// reads ChannelNameCounts, which is filled only by RefreshSpectrumItems, so the count is
        /// current only when this runs after a refresh.
        /// </summary>
        private void AddBandLabel(Graph_Setup graph_setup)
        {
            try
            {
                string name = graph_setup.Name;

                // A band with at least one drawn network gets its count and a resource separator
                // in front of the name. A band with none shows the bare name.
                if (ChannelNameCounts.ContainsKey(name))
                    name = ChannelNameCounts[name].ToString() + ResourceStrings.aca(1626851157) + name;

                BandLabels.List.Add(new CanvasLabel2()
                {
                    Text = name,
                    Width = graph_setup.right - graph_setup.left,
                    X1 = graph_setup.left,
                    Y1 = graph_setup.top - 15,
                    FontSize = 12,
                    BorderBrush = LegendColor.Color,
                    Foreground = WinFiApp.SurfaceBrush
                });
            }
            catch { }
        }

        #endregion


        #region Draw Chart

        /// <summary>
        /// Syncs the per-network spectrum shapes with the grid rows. Each drawable network either
        /// gets a new NetworkChannelItem or has its existing one updated in place. Drawing work is
        /// split into appearance changes (flag1) and geometry changes (flag2), so an item whose
        /// data has not moved keeps its shape object.
        /// </summary>
        private void RefreshSpectrumItems()
        {
            try
            {
                NetworkChannelItem select_item;
                Graph_Setup graph_setup;

                bool is_selected, is_connected, is_new, flag1, flag2, flag3, flag4;

                List<WiFi_Model> list;

                bool is_Match;
                int signal_level;

                System.Windows.Media.PathFigure figure;

                // After a resize, every old shape is dropped and the key string is cleared. Every
                // network is then treated as new and redrawn at the new geometry.
                if (PlotCanvas.Width != this.ActualWidth || PlotCanvas.Height != this.ActualHeight)
                {
                    // AppliedHashKeys holds each drawn network as ";hash;". The delimiters make
                    // the Contains test match whole keys only, so hash 12 does not match inside
                    // 123.
                    AppliedHashKeys = string.Empty;

                    SpectrumItemSource.List = new System.Collections.ObjectModel.ObservableCollection<NetworkChannelItem>();
                }

                // Band counts and captions are rebuilt from scratch each time. Only the shapes in
                // SpectrumItemSource persist between calls.
                ChannelNameCounts = new Dictionary<string, int>();

                CaptionSource.List = new System.Collections.ObjectModel.ObservableCollection<CanvasLabel>();

                PlacedCount = 0;
                SkippedCount = 0;
                HoveredBand = null;

                // Collects items whose hash is no longer in the view state's HashCode_List and
                // drops their keys. Removal is done in a second loop because changing an
                // ObservableCollection while enumerating it throws.
                var tmp_list = new System.Collections.ObjectModel.ObservableCollection<NetworkChannelItem>();
                foreach (NetworkChannelItem select_Item in SpectrumItemSource.List)
                {
                    if (!WinFiApp.GetViewState().HashCode_List.Contains(select_Item.HashCode.ToString()))
                    {
                        tmp_list.Add(select_Item);
                        AppliedHashKeys = AppliedHashKeys.Replace(";" + select_Item.HashCode + ";", string.Empty);

                    }
                }

                foreach (var item in tmp_list)
                {
                    SpectrumItemSource.List.Remove(item);
                }

                list = new List<WiFi_Model>();

                // Takes the networks from the rows the grid view currently exposes, casting each
                // record's data to WiFi_Model.
                foreach (RecordEntry RowObject in AnalyzerPage.DataGrid.View.Records)
                {
                    list.Add((WiFi_Model)RowObject.Data);
                }

                if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 0)
                {
                    // LINQ's OrderByDescending is stable and the second call re-sorts the whole
                    // list. InternalWiFi_Index therefore becomes the main key and RSSI only breaks
                    // ties. The same pattern holds for the other signal types.
                    list = list.OrderByDescending(model => model.RSSI).OrderByDescending(model => model.InternalWiFi_Index).ToList();
                }
                else if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 1)
                {
                    list = list.OrderByDescending(model => model.SNR).OrderByDescending(model => model.InternalWiFi_Index).ToList();
                }
                else if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 2)
                {
                    // For type 2 the main key is LinkQuality, with Vendor breaking ties.
                    list = list.OrderByDescending(model => model.Vendor).OrderByDescending(model => model.LinkQuality).ToList();
                }
                else if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3)
                {
                    list = list.OrderByDescending(model => model.ChannelUtilization).OrderByDescending(model => model.InternalWiFi_Index).ToList();
                }

                foreach (WiFi_Model network in list)
                {
                    // Unreachable networks are skipped entirely. They get no shape, no caption and
                    // no count.
                    if (!network.IsUnreachable)
                    {
                        graph_setup = null;

                        // Frequencies of 5955 and up are placed by 6 GHz channel ranges, and
                        // everything else by 2.4/5 GHz ranges. A channel in a gap between ranges,
                        // such as 14 or 95, leaves graph_setup null and the network is not drawn.
                        if (network.Frequency >= 5955)
                        {
                            if (network.CenterChannel <= 93)
                                graph_setup = Band6A; //6GHz 1
                            else if (network.CenterChannel >= 97 && network.CenterChannel <= 113)
                                graph_setup = Band6B; //6GHz 2
                            else if (network.CenterChannel >= 117 && network.CenterChannel <= 185)
                                graph_setup = Band6C; //6GHz 3
                            else if (network.CenterChannel >= 189 && network.CenterChannel <= 233)
                                graph_setup = Band6D; //6GHz 4
                        }
                        else
                        {
                            if (network.CenterChannel <= 13)
                                graph_setup = Band24; //2.4GHz
                            else if (network.CenterChannel >= 32 && network.CenterChannel <= 48)
                                graph_setup = Band5A; //5GHz 1
                            else if (network.CenterChannel >= 52 && network.CenterChannel <= 64)
                                graph_setup = Band5B; //5GHz 2
                            else if (network.CenterChannel >= 100 && network.CenterChannel <= 144)
                                graph_setup = Band5C; //5GHz 3
                            else if (network.CenterChannel >= 149 && network.CenterChannel <= 165)
                                graph_setup = Band5D; //5GHz 4
                        }

                        if (graph_setup != null)
                        {
                            // Converts the chosen metric to a level where a smaller absolute value
                            // means a stronger signal. An RSSI of -105 is clamped to -100. An SNR
                            // of 30 becomes 70.
                            signal_level = 0;

                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 0)
                                signal_level = network.RSSI < -100 ? -100 : network.RSSI;

                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 1)
                                signal_level = 100 - network.SNR;

                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 2)
                                signal_level = 100 - network.LinkQuality;

                            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3)
                                signal_level = 100 - network.ChannelUtilization;

                            // The network is drawn only if its center channel is a key in the
                            // band's channel table.
                            if (graph_setup.Channels.ContainsKey(network.CenterChannel))
                            {
                                select_item = null;

                                // A hash not yet in AppliedHashKeys means this network has no
                                // shape yet. A match looks up its existing item by HashCode.
                                if (!AppliedHashKeys.Contains(";" + network.HashCode + ";"))
                                {
                                    is_new = true;
                                    select_item = new NetworkChannelItem();
                                }
                                else
                                {
                                    is_new = false;
                                    select_item = SpectrumItemSource.List.Where(item => item.HashCode == network.HashCode).First();
                                }

                                if (select_item != null)
                                {
                                    // With signal type 3, only networks whose BSSLoad is Visible
                                    // are counted and drawn. Other types draw every mapped
                                    // network.
                                    if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType != 3 ||
                                        (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3 && network.BSSLoad == Visibility.Visible))
                                    {
                                        if (ChannelNameCounts.ContainsKey(graph_setup.Name))
                                            ChannelNameCounts[graph_setup.Name]++;
                                        else
                                            ChannelNameCounts[graph_setup.Name] = 1;

                                        is_selected = false;
                                        // Selected means the network's hash equals the runtime
                                        // context's current network. Connected means its BSSID
                                        // equals the view state's Connected_MAC.
                                        if (WinFiApp.GetRuntimeContext().Network != null)
                                        {
                                            if (WinFiApp.GetRuntimeContext().Network.HashCode == network.HashCode)
                                            {
                                                is_selected = true;
                                            }
                                        }

                                        is_connected = false;
                                        if (network.BSSID == WinFiApp.GetViewState().Connected_MAC)
                                        {
                                            is_connected = true;
                                        }

                                        flag1 = false;
                                        flag2 = false;
                                        // New items need both a full style and a full geometry
                                        // pass.
                                        if (is_new)
                                        {
                                            flag1 = true;
                                            flag2 = true;
                                        }
                                        else
                                        {
                                            // flag1 marks a style change. It is also forced for
                                            // any item last drawn as co-channel or overlapping, so
                                            // such items are reassessed on every refresh.
                                            if ((is_selected != select_item.Selected) || (is_connected != select_item.Connected) || select_item.CoChannel || select_item.OverlappingChannel)
                                            {
                                                flag1 = true;
                                            }

                                            // flag2 marks a geometry change: a different level,
                                            // channel, secondary channel or width.
                                            if ((select_item.RSSI != signal_level) || (select_item.Channel != network.CenterChannel) || (select_item.SecondaryChannel != network.SecondaryChannel) || (select_item.ChannelWidth != network.ChannelWidth))
                                            {
                                                flag2 = true;
                                            }
                                        }

                                        int FrequencyYStart = 0;
                                        int FrequencyYEnd = 0;
                                        // ComputeChannelBounds fills the network's start and end
                                        // frequencies through the ref arguments.
                                        ComputeChannelBounds(graph_setup, network, ref FrequencyYStart, ref FrequencyYEnd);

                                        // Sets the shape's top Y. For example, with bottom 300,
                                        // top 50 and LevelSteps 10 there are 2.5 px per unit. An
                                        // RSSI of -60 gives 300 - 2.5 × 40 = 200, and an SNR of 30
                                        // (level 70) gives 300 - 2.5 × 30 = 225.
                                        double Y_start = graph_setup.bottom - (((graph_setup.bottom - graph_setup.top) / (LevelSteps * 10)) * (100 - System.Math.Abs(signal_level)));
                                        // Pads the channel bounds by 10 frequency units on each
                                        // side. With left 50, Frequency_Start 2400, step 2 and
                                        // bounds 2427 to 2447, X_start is 84 and X_end is 164.
                                        double X_start = graph_setup.left + ((FrequencyYStart - graph_setup.Frequency_Start) * graph_setup.Frequency_Step) - (10 * graph_setup.Frequency_Step);
                                        double X_end = graph_setup.left + ((FrequencyYEnd - graph_setup.Frequency_Start) * graph_setup.Frequency_Step) + (10 * graph_setup.Frequency_Step);

                                        // Insets the flat top from the base. For the named band it
                                        // is 1/6 of the span; otherwise it is 1/10. A span of 80
                                        // gives a top from 92 to 156 at 1/10, or about 97.3 to
                                        // 150.7 at 1/6.
                                        double width1 = (graph_setup.Name == ResourceStrings.aca(1626849430) ? X_start + ((X_end - X_start) / 6) : X_start + ((X_end - X_start) / 10));
                                        double width2 = (graph_setup.Name == ResourceStrings.aca(1626849430) ? X_end - ((X_end - X_start) / 6) : X_end - ((X_end - X_start) / 10));

                                        flag3 = false;
                                        flag4 = false;
                                        // Co-channel and overlap marks apply only when a current
                                        // network exists and this network is neither selected nor
                                        // connected. Co-channel is checked first, so the two flags
                                        // are never both set.
                                        if (!is_selected && !is_connected && WinFiApp.GetRuntimeContext().Network != null)
                                        {
                                            if (IsCenterChannel(network.CenterChannel))
                                            {
                                                flag3 = true;
                                            }
                                            else
                                            {
                                                if (IsOverlapping(graph_setup, FrequencyYStart, FrequencyYEnd))
                                                {
                                                    flag4 = true;
                                                }
                                            }
                                        }

                                        // A co-channel or overlap mark always forces a style pass,
                                        // even for items whose state did not change.
                                        if (flag3 || flag4)
                                        {
                                            flag1 = true;
                                        }

                                        // Decides whether this network gets a caption. Selected
                                        // and connected networks always get one. Co-channel,
                                        // overlapping and all other networks get one only when
                                        // their caption setting is on.
                                        is_Match = false;
                                        if (is_selected && !is_Match)
                                        {
                                            is_Match = true;
                                        }

                                        if (is_connected && !is_Match)
                                        {
                                            is_Match = true;
                                        }

                                        if (flag3 && WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_CoChannels && !is_Match)
                                        {
                                            is_Match = true;
                                        }

                                        if (flag4 && WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_OverlappingChannels && !is_Match)
                                        {
                                            is_Match = true;
                                        }

                                        if (!is_Match && !flag3 && !flag4 && !is_selected && !is_connected && WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_Others)
                                        {
                                            is_Match = true;
                                        }

                                        if (is_Match)
                                        {
                                            // The caption shows the SSID for CaptionType 0, the
                                            // BSSID for 1, and the vendor otherwise. It is centred
                                            // on the flat top shifted 250 px left and sits 22 px
                                            // above the peak.
                                            CaptionSource.List.Add(new CanvasLabel()
                                            {
                                                Text = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType == 0 ? network.SSID : WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType == 1 ? network.BSSID : network.Vendor,
                                                X1 = (width1 + ((width2 - width1) / 2)) - 250,
                                                Y1 = Y_start - 22,
                                                FontSize = 14,
                                                Foreground = WinFiApp.SurfaceBrush
                                            });
                                        }

                                        if (flag1 || flag2)
                                        {
                                            select_item.HashCode = network.HashCode;

                                            // New items get every field. Existing items get only
                                            // the fields their change group covers, and the
                                            // co-channel and overlap marks are refreshed in every
                                            // case.
                                            if (is_new)
                                            {
                                                select_item.Selected = is_selected;
                                                select_item.Connected = is_connected;
                                                select_item.RSSI = signal_level;
                                                select_item.Channel = network.CenterChannel;
                                                select_item.SecondaryChannel = network.SecondaryChannel;
                                                select_item.ChannelWidth = network.ChannelWidth;
                                                select_item.CoChannel = flag3;
                                                select_item.OverlappingChannel = flag4;
                                            }
                                            else if (flag1 && flag2)
                                            {
                                                select_item.RSSI = signal_level;
                                                select_item.Channel = network.CenterChannel;
                                                select_item.SecondaryChannel = network.SecondaryChannel;
                                                select_item.ChannelWidth = network.ChannelWidth;
                                                select_item.Selected = is_selected;
                                                select_item.Connected = is_connected;
                                                select_item.CoChannel = flag3;
                                                select_item.OverlappingChannel = flag4;
                                            }
                                            else if (flag1)
                                            {
                                                select_item.Selected = is_selected;
                                                select_item.Connected = is_connected;
                                                select_item.CoChannel = flag3;
                                                select_item.OverlappingChannel = flag4;
                                            }
                                            else if (flag2)
                                            {
                                                select_item.RSSI = signal_level;
                                                select_item.Channel = network.CenterChannel;
                                                select_item.SecondaryChannel = network.SecondaryChannel;
                                                select_item.ChannelWidth = network.ChannelWidth;
                                                select_item.CoChannel = flag3;
                                                select_item.OverlappingChannel = flag4;
                                            }

                                            // An existing item that only changed style keeps its
                                            // geometry. Only its brushes and the channel pointer
                                            // line are replaced.
                                            if (!is_new && (flag1 && !flag2))
                                            {
                                                if (!flag3 && !flag4)
                                                {
                                                    // Style priority is selected first, then connected,
                                                    // then the default gray outline with a transparent
                                                    // fill.
                                                    select_item.Spectrum_Item_Shape.Stroke = (select_item.Selected ? GetTextBrush() : (select_item.Connected ? GetBackgroundBrush() : GetGrayBrush()));
                                                    select_item.Spectrum_Item_Shape.Fill = (select_item.Selected ? GetSelectionBrush() : (select_item.Connected ? GetConnectedTextBrush() : GetTransparentBrush()));
                                                }
                                                else if (flag3)
                                                {
                                                    select_item.Spectrum_Item_Shape.Stroke = GetWarningBrush();
                                                    select_item.Spectrum_Item_Shape.Fill = GetTransparentBrush();
                                                }
                                                else if (flag4)
                                                {
                                                    select_item.Spectrum_Item_Shape.Stroke = GetErrorBrush();
                                                    select_item.Spectrum_Item_Shape.Fill = GetTransparentBrush();
                                                }

                                                // A line is drawn from the network's own frequency
                                                // on the bottom edge up to the centre of the shape's
                                                // top. It is used for the selected network or an
                                                // overlapping one and is cleared otherwise.
                                                if (is_selected || flag4)
                                                {
                                                    double val = network.Frequency;
                                                    double X_Num_Start_X = graph_setup.left + ((val - graph_setup.Frequency_Start) * graph_setup.Frequency_Step);

                                                    select_item.Channel_Number_Line = new LineShape()
                                                    {
                                                        X2 = width1 + ((width2 - width1) / 2),
                                                        Y2 = Y_start,
                                                        X1 = X_Num_Start_X,
                                                        Y1 = graph_setup.bottom,
                                                        Stroke = flag4 ? GetErrorBrush() : AxisColor.Color,
                                                        StrokeThickness = 1
                                                    };
                                                }
                                                else
                                                    select_item.Channel_Number_Line = null;
                                            }
                                            else
                                            {
                                                // Builds a closed outline starting at the
                                                // bottom-left base point. Its segments rise to the
                                                // flat top, cross it and drop to X_end on the bottom
                                                // edge.
                                                figure = new System.Windows.Media.PathFigure() { StartPoint = new Point(X_start, graph_setup.bottom), IsClosed = true };

                                                // For this 802.11 type string, the top is inset by a
                                                // fixed 5 frequency units instead of a fraction of
                                                // the span.
                                                if (network.Type80211String == ResourceStrings.aca(1626851247))
                                                {
                                                    width1 = X_start + (5 * graph_setup.Frequency_Step);
                                                    width2 = X_end - (5 * graph_setup.Frequency_Step);
                                                }

                                                // That type also gets a shoulder one third of the
                                                // way up on each side. With bottom 300 and a peak at
                                                // 200, the shoulder sits at about Y 266.7.
                                                if (network.Type80211String == ResourceStrings.aca(1626851247))
                                                {
                                                    figure.Segments.Add(new System.Windows.Media.LineSegment()
                                                    {
                                                        Point = new Point(width1, graph_setup.bottom - ((graph_setup.bottom - Y_start) / 3)),
                                                        IsStroked = true,
                                                        IsSmoothJoin = false
                                                    });
                                                }

                                                figure.Segments.Add(new System.Windows.Media.LineSegment()
                                                {
                                                    Point = new Point(width1, Y_start),
                                                    IsStroked = true,
                                                    IsSmoothJoin = false
                                                });

                                                figure.Segments.Add(new System.Windows.Media.LineSegment()
                                                {
                                                    Point = new Point(width2, Y_start),
                                                    IsStroked = true,
                                                    IsSmoothJoin = false
                                                });

                                                if (network.Type80211String == ResourceStrings.aca(1626851247))
                                                {
                                                    figure.Segments.Add(new System.Windows.Media.LineSegment()
                                                    {
                                                        Point = new Point(width2, graph_setup.bottom - ((graph_setup.bottom - Y_start) / 3)),
                                                        IsStroked = true,
                                                        IsSmoothJoin = false
                                                    });
                                                }

                                                figure.Segments.Add(new System.Windows.Media.LineSegment()
                                                {
                                                    Point = new Point(X_end, graph_setup.bottom),
                                                    IsStroked = true,
                                                    IsSmoothJoin = false
                                                });

                                                if (is_selected || flag4)
                                                {
                                                    double val = network.Frequency;
                                                    double X_Num_Start_X = graph_setup.left + ((val - graph_setup.Frequency_Start) * graph_setup.Frequency_Step);

                                                    select_item.Channel_Number_Line = new LineShape()
                                                    {
                                                        X2 = width1 + ((width2 - width1) / 2),
                                                        Y2 = Y_start,
                                                        X1 = X_Num_Start_X,
                                                        Y1 = graph_setup.bottom,
                                                        Stroke = flag4 ? GetErrorBrush() : AxisColor.Color,
                                                        StrokeThickness = 1
                                                    };
                                                }
                                                else
                                                    select_item.Channel_Number_Line = null;

                                                // An existing item with only a geometry change keeps
                                                // its brushes and swaps in the new path. Any style
                                                // change builds a new SpectrumItemShape with brushes
                                                // chosen by the same priority as above.
                                                if (!is_new && !flag1)
                                                {
                                                    select_item.Spectrum_Item_Shape.PathGeometry = new System.Windows.Media.PathGeometry() { Figures = { figure } };
                                                }
                                                else
                                                {
                                                    if (!flag3 && !flag4)
                                                    {
                                                        select_item.Spectrum_Item_Shape = new SpectrumItemShape()
                                                        {
                                                            Stroke = select_item.Selected ? GetTextBrush() : (select_item.Connected ? GetBackgroundBrush() : GetGrayBrush()),
                                                            Fill = select_item.Selected ? GetSelectionBrush() : (select_item.Connected ? GetConnectedTextBrush() : GetTransparentBrush()),
                                                            PathGeometry = new System.Windows.Media.PathGeometry() { Figures = { figure } }
                                                        };
                                                    }
                                                    else if (flag3)
                                                    {
                                                        select_item.Spectrum_Item_Shape = new SpectrumItemShape()
                                                        {
                                                            Stroke = GetWarningBrush(),
                                                            Fill = GetTransparentBrush(),
                                                            PathGeometry = new System.Windows.Media.PathGeometry() { Figures = { figure } }
                                                        };
                                                    }
                                                    else if (flag4)
                                                    {
                                                        select_item.Spectrum_Item_Shape = new SpectrumItemShape()
                                                        {
                                                            Stroke = GetErrorBrush(),
                                                            Fill = GetTransparentBrush(),
                                                            PathGeometry = new System.Windows.Media.PathGeometry() { Figures = { figure } }
                                                        };
                                                    }
                                                }

                                                // New items are added to the source and their hash
                                                // key is recorded. The next refresh will then find
                                                // and update them instead of adding duplicates.
                                                if (is_new)
                                                {
                                                    SpectrumItemSource.List.Add(select_item);
                                                    AppliedHashKeys += ";" + network.HashCode + ";";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
