using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using WinFi.Shared.Controls.Spectrum.Common;

namespace Spectrum.Views
{
    /// <summary>
    /// The 2D spectrum: one trapezoid per network of the grid over each band, drawn into the bound layers of
    /// SpectrumView2.xaml (grid lines, networks, level, channel and band labels, captions).
    /// </summary>
    public sealed partial class SpectrumView2 : UserControl, IComponentConnector, IStyleConnector
    {
        private static string logSource = "SpectrumView2";

        private Graph_Setup Band24 = new Graph_Setup() { Name = StringTable.Get(1626849430), Frequency_Start = 2402, Frequency_End = 2482, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band5A = new Graph_Setup() { Name = StringTable.Get(1626849504), Frequency_Start = 5170, Frequency_End = 5250, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band5B = new Graph_Setup() { Name = StringTable.Get(1626849535), Frequency_Start = 5250, Frequency_End = 5330, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band5C = new Graph_Setup() { Name = StringTable.Get(1626849482), Frequency_Start = 5490, Frequency_End = 5730, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band5D = new Graph_Setup() { Name = StringTable.Get(1626849501), Frequency_Start = 5735, Frequency_End = 5835, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band6A = new Graph_Setup() { Name = StringTable.Get(1626851112), Frequency_Start = 5945, Frequency_End = 6425, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band6B = new Graph_Setup() { Name = StringTable.Get(1626851111), Frequency_Start = 6425, Frequency_End = 6525, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band6C = new Graph_Setup() { Name = StringTable.Get(1626851122), Frequency_Start = 6525, Frequency_End = 6885, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup Band6D = new Graph_Setup() { Name = StringTable.Get(1626851073), Frequency_Start = 6885, Frequency_End = 7125, left = 50d, right = 50d, top = 50d, bottom = 50d };
        private Graph_Setup HoveredBand = null;

        // Layout: the size last drawn, the level lines, the margins around the bands.
        private bool ShowAxisLabels = true;
        private CanvasSize PlotCanvas = null;
        private int LevelSteps = 10;
        private double LabelWidth = 30d;
        private double RightMargin = 30d;
        private double TopMargin = 25d;
        private double BottomMargin = 20d;
        private double BandGap = 10d;
        private double opacity = 0.4d;

        // The bound layers.
        private ResultListModel LevelLabels = new ResultListModel();
        private ResultListModel ChannelLabels = new ResultListModel();
        private LabelListModel<CanvasLabel2> BandLabels = new LabelListModel<CanvasLabel2>();
        private LabelListModel<CanvasLabel> CaptionSource = new LabelListModel<CanvasLabel>();
        private ItemsViewModel SpectrumItemSource = new ItemsViewModel();
        private ChannelListViewModel GridLines = new ChannelListViewModel();

        // The bands shown, and what they were at the last layout.
        private bool ShowBand24, ShowBand5, ShowBand6, ShowBand5A, ShowBand5B, ShowBand5C, ShowBand5D, ShowBand6A, ShowBand6B, ShowBand6C, ShowBand6D;
        private bool PreviousShowBand24, PreviousShowBand5, PreviousShowBand6, PreviousShowBand5A, PreviousShowBand5B, PreviousShowBand5C, PreviousShowBand5D, PreviousShowBand6A, PreviousShowBand6B, PreviousShowBand6C, PreviousShowBand6D;

        // The settings at the last layout.
        private bool PreviousFilter24, PreviousFilter5, PreviousFilter6, PreviousCaptionCoChannels, PreviousCaptionOverlapping, PreviousCaptionOthers, PreviousAutoHideUniis;
        private int PreviousCaptionType = -1, PreviousTheme = -1, PreviousSignalType = -1;

        // Networks per band, the hashes of the networks drawn, and the span of the selected network.
        private Dictionary<string, int> ChannelNameCounts = new Dictionary<string, int>();
        private string AppliedHashKeys = string.Empty;
        private int PlacedCount = 0;
        private int SkippedCount = 0;

        private LineStyle LegendColor;
        private LineStyle AxisColor;
        private SolidColorBrush selectionBrush;
        private SolidColorBrush textBrush;
        private SolidColorBrush connectedTextBrush;
        private SolidColorBrush backgroundBrush;
        private SolidColorBrush transparentBrush;
        private SolidColorBrush grayBrush;
        private SolidColorBrush warningBrush;
        private SolidColorBrush errorBrush;

        public SpectrumView2()
        {
            InitializeComponent();
            AxisColor = CreateBorderLine();
            GridLinesHost.DataContext = GridLines;
            SpectrumItemsHost.DataContext = SpectrumItemSource;
            LevelLabelsHost.DataContext = LevelLabels;
            ChannelLabelsHost.DataContext = ChannelLabels;
            BandLabelsHost.DataContext = BandLabels;
            CaptionsHost.DataContext = CaptionSource;

            Band24.Channels = BuildBand24Tracks();
            Band5A.Channels = BuildUnii1Tracks();
            Band5B.Channels = BuildRows();
            Band5C.Channels = BuildRows2();
            Band5D.Channels = BuildTracks();
            Band6A.Channels = BuildSixGhzTracks(1, 93);
            Band6B.Channels = CreateScheduleRowsA();
            Band6C.Channels = CreateScheduleRowsB();
            Band6D.Channels = BuildSixGhzTracks(189, 233);
            WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(RequestRefresh));
        }

        private void RequestRefresh()
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(ResetSpectrum));
        }

        /// <summary>After a theme or settings reset: new brushes, then a full redraw.</summary>
        private void ResetSpectrum()
        {
            selectionBrush = textBrush = connectedTextBrush = backgroundBrush = transparentBrush = grayBrush = warningBrush = errorBrush = null;
            AxisColor = CreateBorderLine();
            DrawSpectrum(true);
        }

        /// <summary>
        /// Draws the spectrum of the grid's networks; the layers are rebuilt when the size or the settings changed
        /// since the last drawing, or when forced, else only the networks are updated.
        /// </summary>
        public void DrawSpectrum(bool force)
        {
            try
            {
                if (force)
                {
                    PlotCanvas = null;
                }
                UpdateLayout(force, true);
                DrawGridLines();
                DrawLevelLabels();
                DrawChannelLabels();
                RefreshSpectrumItems();
                DrawBandLabels();
                PlotCanvas.Width = ActualWidth;
                PlotCanvas.Height = ActualHeight;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            DrawSpectrum(false);
        }

        void IStyleConnector.Connect(int connectionId, object target)
        {
        }

        private Dictionary<int, Track> BuildBand24Tracks()
        {
            Dictionary<int, Track> tracks = new Dictionary<int, Track>();
            for (int channel = 1; channel <= 13; channel++)
            {
                tracks.Add(channel, CreateTrack(true, 2407 + 5 * channel));
            }
            return tracks;
        }

        private Dictionary<int, Track> BuildUnii1Tracks()
        {
            Dictionary<int, Track> tracks = new Dictionary<int, Track>();

            Track track = CreateTrack(false, 5160);
            track.Width.Add(2, CreateSegment(5160, 5170));
            tracks.Add(32, track);

            track = CreateTrack(false, 5170);
            track.Width.Add(2, CreateSegment(5160, 5170));
            tracks.Add(34, track);

            for (int channel = 36; channel <= 48; channel += 2)
            {
                int frequency = 5000 + 5 * channel;
                track = CreateTrack(channel % 4 == 0, frequency);
                if (channel != 42)
                {
                    track.Width.Add(2, channel < 42 ? CreateSegment(5180, 5200) : CreateSegment(5220, 5240));
                }
                track.Width.Add(3, CreateSegment(5180, 5240));
                track.Width.Add(4, CreateSegment(5180, 5320));
                track.Width.Add(5, CreateSegment(5180, 5320));
                tracks.Add(channel, track);
            }
            return tracks;
        }

        /// <summary>
        /// 6 GHz channels firstChannel..lastChannel (every fourth): each width's span is the 40, 80 or 160 MHz
        /// block from 5955 MHz that holds the channel, where that block ends by 7115 MHz.
        /// </summary>
        private Dictionary<int, Track> BuildSixGhzTracks(int firstChannel, int lastChannel)
        {
            Dictionary<int, Track> tracks = new Dictionary<int, Track>();
            for (int channel = firstChannel; channel <= lastChannel; channel += 4)
            {
                Track track = CreateTrack(true, 5950 + 5 * channel);
                for (int width = 2, block = 40; width <= 4; width++, block *= 2)
                {
                    int low = track.GetFrequency() - (track.GetFrequency() - 5955) % block;
                    if (low + block - 20 <= 7115)
                    {
                        track.Width.Add(width, CreateSegment(low, low + block - 20));
                    }
                }
                tracks.Add(channel, track);
            }
            return tracks;
        }
    }
}
