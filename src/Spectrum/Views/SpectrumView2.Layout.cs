/*
 * Splits the spectrum chart horizontally into a 2.4 GHz band and up to four 5 GHz and four 6 GHz
 * sub-bands, then builds the grid lines that frame each visible band and divide it into level
 * rows. UpdateLayout reads the live settings and the current view profile and decides which bands
 * are visible. It can limit these to the sub-bands that hold networks listed in the analyzer grid,
 * then writes each band's pixel edges and per-MHz step. DrawGridLines reads those edges, the
 * ShowBand flags and LevelSteps to fill GridLines.List, so it relies on UpdateLayout having run
 * first. The two share PlotCanvas: UpdateLayout sets its Height to -1 or 1 when a relevant input
 * changes, and DrawGridLines only rebuilds when PlotCanvas no longer matches the control's actual
 * size.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Brushes = System.Windows.Media.Brushes;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Line = System.Windows.Shapes.Line;
using Point = System.Windows.Point;
using Syncfusion.Data;

namespace Spectrum.Views
{
    public sealed partial class SpectrumView2 : UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Recomputes band visibility and geometry, but only when force or refresh is true; the two
        /// flags are treated the same. Settings are fetched through WinFiApp.GetSettingsHost() at
        /// each use rather than held in locals, so every comparison and snapshot reads the values
        /// current at that moment.
        /// </summary>
        private void UpdateLayout(bool force, bool refresh)
        {
            // Any exception silently abandons the rest of the update, including the Previous
            // snapshot at the end. The next call then compares against the values from the last
            // run that completed.
            try
            {
                if (force || refresh)
                {
                    // With axis labels hidden, both side margins shrink to 1 pixel. When labels
                    // are shown the current values are kept, so a margin that was already reduced
                    // to 1 is not restored here.
                    LabelWidth = ShowAxisLabels ? LabelWidth : 1;
                    RightMargin = ShowAxisLabels ? RightMargin : 1;

                    // A new PlotCanvas gets -1 for both sizes, which can never equal the
                    // non-negative ActualWidth and ActualHeight, so the first DrawGridLines call
                    // rebuilds the grid.
                    if (PlotCanvas == null)
                    {
                        PlotCanvas = new CanvasSize { Width = -1, Height = -1 };
                    }

                    // The legend marker is rebuilt from the current signal type on every forced or
                    // refresh pass, whether or not the type changed.
                    LegendColor = CreateMarker(WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType);

                    // Theme 0 gets an opacity of 0.4 and every other theme gets 0.7.
                    if (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0)
                    {
                        opacity = 0.4d;
                    }
                    else
                    {
                        opacity = 0.7d;
                    }

                    // Grid row count by signal type: 0 gives 10 rows, 1 gives 9, and 2 and 3 give
                    // 11. Any other value leaves LevelSteps at whatever it held before.
                    if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 0)
                    {
                        LevelSteps = 10;
                    }

                    if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 1)
                    {
                        LevelSteps = 9;
                    }

                    if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 2)
                    {
                        LevelSteps = 11;
                    }

                    if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType == 3)
                    {
                        LevelSteps = 11;
                    }

                    // If any of the three band filters, the caption options, UNII auto-hide or the
                    // theme differ from the last completed run, PlotCanvas.Height becomes -1 so
                    // that DrawGridLines sees a size mismatch and rebuilds. The empty branch means
                    // nothing is invalidated when all nine still match.
                    if (PreviousFilter24 == WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 &&
                        PreviousFilter5 == WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 &&
                        PreviousFilter6 == WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 &&
                        PreviousCaptionType == WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType &&
                        PreviousCaptionCoChannels == WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_CoChannels &&
                        PreviousCaptionOverlapping == WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_OverlappingChannels &&
                        PreviousCaptionOthers == WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_Others &&
                        PreviousAutoHideUniis == WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.AutoHideUNIIs &&
                        PreviousTheme == WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme)
                    {
                    }
                    else
                    { PlotCanvas.Height = -1; }
                    // A changed signal type also invalidates the grid, here by setting Height to
                    // 1, which differs from ActualHeight unless the control is exactly one pixel
                    // tall. This matters because LevelSteps may have just changed above.
                    if (PreviousSignalType != WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType)
                    { PlotCanvas.Height = 1; }

                    // The main band flags come from the filter of the view profile chosen by the
                    // current display mode.
                    ShowBand24 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24;
                    ShowBand5 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5;
                    ShowBand6 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6;
                    // By default each sub-band follows its parent band's flag; the auto-hide pass
                    // below may narrow them.
                    ShowBand5A = ShowBand5;
                    ShowBand5B = ShowBand5;
                    ShowBand5C = ShowBand5;
                    ShowBand5D = ShowBand5;
                    ShowBand6A = ShowBand6;
                    ShowBand6B = ShowBand6;
                    ShowBand6C = ShowBand6;
                    ShowBand6D = ShowBand6;

                    // Auto-hide applies only when the analyzer grid exists, its view holds at
                    // least one record, and the setting is on. With an empty grid, every sub-band
                    // of a shown band stays visible.
                    if (AnalyzerPage.DataGrid != null && AnalyzerPage.DataGrid.View?.Records?.Count > 0 && WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.AutoHideUNIIs)
                    {
                        if (AnalyzerPage.DataGrid.View != null)
                        {
                            // All eight sub-bands start hidden, and each record then turns on the
                            // sub-band that holds its center channel. A sub-band therefore stays
                            // visible if at least one listed network falls in it. ShowBand5 and
                            // ShowBand6 themselves are not changed here.
                            ShowBand5A = ShowBand5B = ShowBand5C = ShowBand5D = ShowBand6A = ShowBand6B = ShowBand6C = ShowBand6D = false;

                            // Every record in the grid view is scanned with no early exit; once
                            // all eight flags are on, further records change nothing.
                            foreach (RecordEntry record in AnalyzerPage.DataGrid.View.Records)
                            {
                                // Only Frequency and CenterChannel of each record's WiFi_Model are
                                // read.
                                var network = (record.Data as WinFi.WiFi_Model);
                                // The frequency decides which channel table applies, because the
                                // two tables overlap; for example, channels 100 to 113 appear in
                                // both. A record below 5955 with center channel 36 turns on
                                // ShowBand5A, while one at or above 5955 with channel 101 turns on
                                // ShowBand6B.
                                if (network.Frequency >= 5955)
                                {
                                    // A 6 GHz center channel that falls in none of the four
                                    // ranges, such as 95, turns on no sub-band.
                                    if (network.CenterChannel >= 1 && network.CenterChannel <= 93)
                                    {
                                        ShowBand6A = true;
                                    }
                                    else if (network.CenterChannel >= 97 && network.CenterChannel <= 113)
                                    {
                                        ShowBand6B = true;
                                    }
                                    else if (network.CenterChannel >= 117 && network.CenterChannel <= 185)
                                    {
                                        ShowBand6C = true;
                                    }
                                    else if (network.CenterChannel >= 189 && network.CenterChannel <= 233)
                                    {
                                        ShowBand6D = true;
                                    }
                                }
                                else
                                {
                                    // Records below 5955 whose channels fall outside every 5 GHz
                                    // range, such as 2.4 GHz channels 1 to 14, leave all 5 GHz
                                    // sub-bands as they are.
                                    if (network.CenterChannel >= 32 && network.CenterChannel <= 48)
                                    {
                                        ShowBand5A = true;
                                    }
                                    else if (network.CenterChannel >= 52 && network.CenterChannel <= 64)
                                    {
                                        ShowBand5B = true;
                                    }
                                    else if (network.CenterChannel >= 100 && network.CenterChannel <= 144)
                                    {
                                        ShowBand5C = true;
                                    }
                                    else if (network.CenterChannel >= 149 && network.CenterChannel <= 165)
                                    {
                                        ShowBand5D = true;
                                    }
                                }
                            }
                        }
                    }

                    // Compares the final visibility flags, after auto-hide, with the last run. A
                    // sub-band that appears or vanishes because networks came or went invalidates
                    // the grid even when no setting changed.
                    if (PreviousShowBand24 == ShowBand24 && PreviousShowBand5 == ShowBand5 && PreviousShowBand6 == ShowBand6 && PreviousShowBand5A == ShowBand5A && PreviousShowBand5B == ShowBand5B && PreviousShowBand5C == ShowBand5C && PreviousShowBand5D == ShowBand5D && PreviousShowBand6A == ShowBand6A && PreviousShowBand6B == ShowBand6B && PreviousShowBand6C == ShowBand6C && PreviousShowBand6D == ShowBand6D)
                    {
                    }
                    else
                    { PlotCanvas.Height = -1; }

                    // With every main band filtered out, the chart is not left empty: 2.4 GHz, 5
                    // GHz and all eight sub-bands are switched on. ShowBand6 keeps its false
                    // value, and because ShowBand24 is now true, the combined layout branch below
                    // is the one taken.
                    if (ShowBand24 == false && ShowBand5 == false && ShowBand6 == false)
                    {
                        ShowBand24 = true;
                        ShowBand5 = true;
                        ShowBand5A = true;
                        ShowBand5B = true;
                        ShowBand5C = true;
                        ShowBand5D = true;
                        ShowBand6A = true;
                        ShowBand6B = true;
                        ShowBand6C = true;
                        ShowBand6D = true;
                    }

                    if (ShowBand24 || ShowBand5 || ShowBand6)
                    {
                        // Operator precedence reads this as ShowBand24 || (ShowBand5 &&
                        // ShowBand6). The combined layout is used when 2.4 GHz is shown or when
                        // both 5 and 6 GHz are; the else branch handles 5 GHz alone or 6 GHz
                        // alone.
                        if (ShowBand24 || ShowBand5 && ShowBand6)
                        {
                            // All visible bands share one horizontal scale, measured across the
                            // width between the label column and the right margin.
                            double usableWidth = ActualWidth - LabelWidth - RightMargin;
                            int frequencySpan = ShowBand24 ? (Band24.Frequency_End - Band24.Frequency_Start) : 0;
                            // Each visible sub-band adds its MHz span and takes one BandGap off
                            // the width. With 2.4 GHz shown, this matches the single gap placed
                            // before each sub-band, so the last band ends at the right margin.
                            if (ShowBand5A)
                            { usableWidth -= BandGap; frequencySpan += Band5A.Frequency_End - Band5A.Frequency_Start; }
                            if (ShowBand5B)
                            { usableWidth -= BandGap; frequencySpan += Band5B.Frequency_End - Band5B.Frequency_Start; }
                            if (ShowBand5C)
                            { usableWidth -= BandGap; frequencySpan += Band5C.Frequency_End - Band5C.Frequency_Start; }
                            if (ShowBand5D)
                            { usableWidth -= BandGap; frequencySpan += Band5D.Frequency_End - Band5D.Frequency_Start; }
                            if (ShowBand6A)
                            { usableWidth -= BandGap; frequencySpan += Band6A.Frequency_End - Band6A.Frequency_Start; }
                            if (ShowBand6B)
                            { usableWidth -= BandGap; frequencySpan += Band6B.Frequency_End - Band6B.Frequency_Start; }
                            if (ShowBand6C)
                            { usableWidth -= BandGap; frequencySpan += Band6C.Frequency_End - Band6C.Frequency_Start; }
                            if (ShowBand6D)
                            { usableWidth -= BandGap; frequencySpan += Band6D.Frequency_End - Band6D.Frequency_Start; }

                            // Worked example: ActualWidth 1000, LabelWidth 40, RightMargin 20,
                            // BandGap 10, a 2.4 GHz span of 100 and one sub-band spanning 200 give
                            // usableWidth 930, frequencySpan 300 and 3.1 pixels per MHz. Band24
                            // then runs from 40 to 350, and the sub-band starts at 360 and ends at
                            // 980, exactly at the right margin.
                            double pixelsPerMhz = usableWidth / frequencySpan;

                            // Band24 geometry is written even when 2.4 GHz is hidden, because
                            // DrawGridLines takes its row spacing from Band24.top and
                            // Band24.bottom.
                            Band24.left = LabelWidth;
                            // Right edges are truncated to whole pixels, so each band can lose up
                            // to one pixel. The next band starts from the truncated edge, so bands
                            // never overlap because of it.
                            Band24.right = (int)(Band24.left + ((Band24.Frequency_End - Band24.Frequency_Start) * pixelsPerMhz));
                            Band24.top = TopMargin;
                            Band24.bottom = ActualHeight - BottomMargin;
                            // Frequency_Step is recomputed from the truncated pixel edges, so it
                            // can differ slightly from pixelsPerMhz.
                            Band24.Frequency_Step = (Band24.right - Band24.left) / (Band24.Frequency_End - Band24.Frequency_Start);

                            // Sub-bands are placed left to right in the order 5A to 5D, then 6A to
                            // 6D. The first starts one BandGap after the 2.4 GHz right edge, or at
                            // LabelWidth when 2.4 GHz is hidden.
                            double left = ShowBand24 ? Band24.right + BandGap : LabelWidth;

                            // Hidden sub-bands are skipped entirely and keep whatever geometry
                            // they had before; the running left position only advances past
                            // visible ones.
                            if (ShowBand5A)
                            {
                                Band5A.top = TopMargin;
                                Band5A.bottom = ActualHeight - BottomMargin;
                                Band5A.left = left;
                                Band5A.right = (int)(Band5A.left + ((Band5A.Frequency_End - Band5A.Frequency_Start) * pixelsPerMhz));
                                Band5A.Frequency_Step = (Band5A.right - Band5A.left) / (Band5A.Frequency_End - Band5A.Frequency_Start);
                                // The running position moves past this band plus one gap. After
                                // the last visible sub-band it is not read again, so no trailing
                                // gap appears.
                                left = Band5A.right + BandGap;
                            }

                            if (ShowBand5B)
                            {
                                Band5B.top = TopMargin;
                                Band5B.bottom = ActualHeight - BottomMargin;
                                Band5B.left = left;
                                Band5B.right = (int)(Band5B.left + ((Band5B.Frequency_End - Band5B.Frequency_Start) * pixelsPerMhz));
                                Band5B.Frequency_Step = (Band5B.right - Band5B.left) / (Band5B.Frequency_End - Band5B.Frequency_Start);
                                left = Band5B.right + BandGap;
                            }

                            if (ShowBand5C)
                            {
                                Band5C.top = TopMargin;
                                Band5C.bottom = ActualHeight - BottomMargin;
                                Band5C.left = left;
                                Band5C.right = (int)(Band5C.left + ((Band5C.Frequency_End - Band5C.Frequency_Start) * pixelsPerMhz));
                                Band5C.Frequency_Step = (Band5C.right - Band5C.left) / (Band5C.Frequency_End - Band5C.Frequency_Start);
                                left = Band5C.right + BandGap;
                            }

                            if (ShowBand5D)
                            {
                                Band5D.top = TopMargin;
                                Band5D.bottom = ActualHeight - BottomMargin;
                                Band5D.left = left;
                                Band5D.right = (int)(Band5D.left + ((Band5D.Frequency_End - Band5D.Frequency_Start) * pixelsPerMhz));
                                Band5D.Frequency_Step = (Band5D.right - Band5D.left) / (Band5D.Frequency_End - Band5D.Frequency_Start);
                                left = Band5D.right + BandGap;
                            }

                            // The 6 GHz sub-bands continue on the same running position and scale,
                            // so when both bands are shown they sit directly after the 5 GHz ones.
                            if (ShowBand6A)
                            {
                                Band6A.top = TopMargin;
                                Band6A.bottom = ActualHeight - BottomMargin;
                                Band6A.left = left;
                                Band6A.right = (int)(Band6A.left + ((Band6A.Frequency_End - Band6A.Frequency_Start) * pixelsPerMhz));
                                Band6A.Frequency_Step = (Band6A.right - Band6A.left) / (Band6A.Frequency_End - Band6A.Frequency_Start);
                                left = Band6A.right + BandGap;
                            }
                            if (ShowBand6B)
                            {
                                Band6B.top = TopMargin;
                                Band6B.bottom = ActualHeight - BottomMargin;
                                Band6B.left = left;
                                Band6B.right = (int)(Band6B.left + ((Band6B.Frequency_End - Band6B.Frequency_Start) * pixelsPerMhz));
                                Band6B.Frequency_Step = (Band6B.right - Band6B.left) / (Band6B.Frequency_End - Band6B.Frequency_Start);
                                left = Band6B.right + BandGap;
                            }
                            if (ShowBand6C)
                            {
                                Band6C.top = TopMargin;
                                Band6C.bottom = ActualHeight - BottomMargin;
                                Band6C.left = left;
                                Band6C.right = (int)(Band6C.left + ((Band6C.Frequency_End - Band6C.Frequency_Start) * pixelsPerMhz));
                                Band6C.Frequency_Step = (Band6C.right - Band6C.left) / (Band6C.Frequency_End - Band6C.Frequency_Start);
                                left = Band6C.right + BandGap;
                            }
                            if (ShowBand6D)
                            {
                                Band6D.top = TopMargin;
                                Band6D.bottom = ActualHeight - BottomMargin;
                                Band6D.left = left;
                                Band6D.right = (int)(Band6D.left + ((Band6D.Frequency_End - Band6D.Frequency_Start) * pixelsPerMhz));
                                Band6D.Frequency_Step = (Band6D.right - Band6D.left) / (Band6D.Frequency_End - Band6D.Frequency_Start);
                                left = Band6D.right + BandGap;
                            }
                        }
                        else
                        {
                            if (ShowBand24)
                            {
                                Band24.left = LabelWidth; Band24.right = (int)(ActualWidth - RightMargin);
                                Band24.top = TopMargin; Band24.bottom = ActualHeight - BottomMargin;
                                Band24.Frequency_Step = (Band24.right - Band24.left) / (Band24.Frequency_End - Band24.Frequency_Start);
                            }

                            // Here 5 GHz is the only band shown, so its visible sub-bands get the
                            // whole plot width on a scale of their own.
                            if (ShowBand5)
                            {
                                double usableWidth = ActualWidth - LabelWidth - RightMargin;
                                int frequencySpan = 0;
                                // 5A adds its span without removing a gap, while each later
                                // sub-band removes one. When 5A is visible, the gaps removed
                                // therefore equal the gaps placed between the visible sub-bands.
                                if (ShowBand5A)
                                { frequencySpan += Band5A.Frequency_End - Band5A.Frequency_Start; }
                                if (ShowBand5B)
                                { usableWidth -= BandGap; frequencySpan += Band5B.Frequency_End - Band5B.Frequency_Start; }
                                if (ShowBand5C)
                                { usableWidth -= BandGap; frequencySpan += Band5C.Frequency_End - Band5C.Frequency_Start; }
                                if (ShowBand5D)
                                { usableWidth -= BandGap; frequencySpan += Band5D.Frequency_End - Band5D.Frequency_Start; }
                                double pixelsPerMhz = usableWidth / frequencySpan;

                                // Band24 is stretched across the plot area only so that
                                // DrawGridLines has valid top and bottom values for the row
                                // spacing; 2.4 GHz itself is not shown in this branch.
                                Band24.left = LabelWidth; Band24.right = (int)(ActualWidth - RightMargin);
                                Band24.top = TopMargin; Band24.bottom = ActualHeight - BottomMargin;
                                Band24.Frequency_Step = (Band24.right - Band24.left) / (Band24.Frequency_End - Band24.Frequency_Start);

                                // The first visible sub-band starts at the label column, and each
                                // later one starts one BandGap after the previous right edge.
                                double left = LabelWidth;

                                if (ShowBand5A)
                                {
                                    Band5A.top = TopMargin;
                                    Band5A.bottom = ActualHeight - BottomMargin;
                                    Band5A.left = left;
                                    Band5A.right = (int)(Band5A.left + ((Band5A.Frequency_End - Band5A.Frequency_Start) * pixelsPerMhz));
                                    Band5A.Frequency_Step = (Band5A.right - Band5A.left) / (Band5A.Frequency_End - Band5A.Frequency_Start);
                                    left = Band5A.right + BandGap;
                                }

                                if (ShowBand5B)
                                {
                                    Band5B.top = TopMargin;
                                    Band5B.bottom = ActualHeight - BottomMargin;
                                    Band5B.left = left;
                                    Band5B.right = (int)(Band5B.left + ((Band5B.Frequency_End - Band5B.Frequency_Start) * pixelsPerMhz));
                                    Band5B.Frequency_Step = (Band5B.right - Band5B.left) / (Band5B.Frequency_End - Band5B.Frequency_Start);
                                    left = Band5B.right + BandGap;
                                }

                                if (ShowBand5C)
                                {
                                    Band5C.top = TopMargin;
                                    Band5C.bottom = ActualHeight - BottomMargin;
                                    Band5C.left = left;
                                    Band5C.right = (int)(Band5C.left + ((Band5C.Frequency_End - Band5C.Frequency_Start) * pixelsPerMhz));
                                    Band5C.Frequency_Step = (Band5C.right - Band5C.left) / (Band5C.Frequency_End - Band5C.Frequency_Start);
                                    left = Band5C.right + BandGap;
                                }

                                if (ShowBand5D)
                                {
                                    Band5D.top = TopMargin;
                                    Band5D.bottom = ActualHeight - BottomMargin;
                                    Band5D.left = left;
                                    Band5D.right = (int)(Band5D.left + ((Band5D.Frequency_End - Band5D.Frequency_Start) * pixelsPerMhz));
                                    Band5D.Frequency_Step = (Band5D.right - Band5D.left) / (Band5D.Frequency_End - Band5D.Frequency_Start);
                                    left = Band5D.right + BandGap;
                                }
                            }
                            // Same scheme for 6 GHz alone: the spans of visible 6A to 6D are
                            // summed, and 6A removes no gap.
                            if (ShowBand6)
                            {
                                double usableWidth = ActualWidth - LabelWidth - RightMargin;
                                int frequencySpan = 0;
                                if (ShowBand6A)
                                {
                                    frequencySpan += Band6A.Frequency_End - Band6A.Frequency_Start;
                                }
                                if (ShowBand6B)
                                { usableWidth -= BandGap; frequencySpan += Band6B.Frequency_End - Band6B.Frequency_Start; }
                                if (ShowBand6C)
                                { usableWidth -= BandGap; frequencySpan += Band6C.Frequency_End - Band6C.Frequency_Start; }
                                if (ShowBand6D)
                                { usableWidth -= BandGap; frequencySpan += Band6D.Frequency_End - Band6D.Frequency_Start; }
                                double pixelsPerMhz = usableWidth / frequencySpan;

                                // Band24 is again refreshed only to supply the vertical extent
                                // used for the grid rows.
                                Band24.left = LabelWidth; Band24.right = (int)(ActualWidth - RightMargin);
                                Band24.top = TopMargin; Band24.bottom = ActualHeight - BottomMargin;
                                Band24.Frequency_Step = (Band24.right - Band24.left) / (Band24.Frequency_End - Band24.Frequency_Start);

                                double left = LabelWidth;

                                if (ShowBand6A)
                                {
                                    Band6A.top = TopMargin;
                                    Band6A.bottom = ActualHeight - BottomMargin;
                                    Band6A.left = left;
                                    Band6A.right = (int)(Band6A.left + ((Band6A.Frequency_End - Band6A.Frequency_Start) * pixelsPerMhz));
                                    Band6A.Frequency_Step = (Band6A.right - Band6A.left) / (Band6A.Frequency_End - Band6A.Frequency_Start);
                                    left = Band6A.right + BandGap;
                                }

                                if (ShowBand6B)
                                {
                                    Band6B.top = TopMargin;
                                    Band6B.bottom = ActualHeight - BottomMargin;
                                    Band6B.left = left;
                                    Band6B.right = (int)(Band6B.left + ((Band6B.Frequency_End - Band6B.Frequency_Start) * pixelsPerMhz));
                                    Band6B.Frequency_Step = (Band6B.right - Band6B.left) / (Band6B.Frequency_End - Band6B.Frequency_Start);
                                    left = Band6B.right + BandGap;
                                }

                                if (ShowBand6C)
                                {
                                    Band6C.top = TopMargin;
                                    Band6C.bottom = ActualHeight - BottomMargin;
                                    Band6C.left = left;
                                    Band6C.right = (int)(Band6C.left + ((Band6C.Frequency_End - Band6C.Frequency_Start) * pixelsPerMhz));
                                    Band6C.Frequency_Step = (Band6C.right - Band6C.left) / (Band6C.Frequency_End - Band6C.Frequency_Start);
                                    left = Band6C.right + BandGap;
                                }

                                if (ShowBand6D)
                                {
                                    Band6D.top = TopMargin;
                                    Band6D.bottom = ActualHeight - BottomMargin;
                                    Band6D.left = left;
                                    Band6D.right = (int)(Band6D.left + ((Band6D.Frequency_End - Band6D.Frequency_Start) * pixelsPerMhz));
                                    Band6D.Frequency_Step = (Band6D.right - Band6D.left) / (Band6D.Frequency_End - Band6D.Frequency_Start);
                                    left = Band6D.right + BandGap;
                                }
                            }
                        }
                    }

                    // Snapshot of everything compared at the top of the next call. It is recorded
                    // only when force or refresh was set and nothing threw, so a change missed by
                    // a skipped call is still detected later.
                    PreviousSignalType = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType;
                    PreviousShowBand24 = ShowBand24; PreviousShowBand5 = ShowBand5; PreviousShowBand6 = ShowBand6;
                    PreviousShowBand5A = ShowBand5A; PreviousShowBand5B = ShowBand5B; PreviousShowBand5C = ShowBand5C; PreviousShowBand5D = ShowBand5D;
                    PreviousShowBand6A = ShowBand6A; PreviousShowBand6B = ShowBand6B; PreviousShowBand6C = ShowBand6C; PreviousShowBand6D = ShowBand6D;
                    // Filters are stored from the profile rather than from the ShowBand flags,
                    // because the fallback and auto-hide may have changed those flags, while the
                    // comparison at the top reads the profile.
                    PreviousFilter24 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24;
                    PreviousFilter5 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5;
                    PreviousFilter6 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6;
                    PreviousCaptionType = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType;
                    PreviousCaptionCoChannels = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_CoChannels;
                    PreviousCaptionOverlapping = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_OverlappingChannels;
                    PreviousCaptionOthers = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.Caption_Others;
                    PreviousAutoHideUniis = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.AutoHideUNIIs;
                    PreviousTheme = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme;
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds GridLines.List from the band geometry written by UpdateLayout: two vertical
        /// border lines per visible band plus LevelSteps horizontal rows inside each. The list is
        /// replaced with a new collection rather than cleared. If an exception occurs, either the
        /// old list or a partly filled new one remains.
        /// </summary>
        private void DrawGridLines()
        {
            try
            {
                // Work is skipped while PlotCanvas matches the control's size; UpdateLayout forces
                // a pass by setting PlotCanvas.Height to -1 or 1. This method does not write
                // PlotCanvas itself.
                if (PlotCanvas.Width != ActualWidth || PlotCanvas.Height != ActualHeight)
                {
                    // Row spacing comes from Band24 for every band, since all bands use the same
                    // top and bottom margins. For example, a plot height of 300 with LevelSteps 10
                    // gives a gap of 30.
                    double gap = (Band24.bottom - Band24.top) / LevelSteps;
                    // A non-positive gap, such as before the control has any height, skips the
                    // rebuild and leaves the previous lines in place.
                    if (gap > 0)
                    {
                        AxisColor.Thickness(0.1);

                        GridLines.List = new System.Collections.ObjectModel.ObservableCollection<ch>();
                        // Border lines run the full band height at the left and right edges of
                        // each shown band.
                        if (ShowBand24)
                        {
                            GridLines.List.Add(new ch { X1 = Band24.left, Y1 = Band24.top, X2 = Band24.left, Y2 = Band24.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            GridLines.List.Add(new ch { X1 = Band24.right, Y1 = Band24.top, X2 = Band24.right, Y2 = Band24.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                        }
                        // A 5 GHz or 6 GHz sub-band gets border lines only when both its parent
                        // band flag and its own flag are set.
                        if (ShowBand5)
                        {
                            if (ShowBand5A)
                            {
                                GridLines.List.Add(new ch { X1 = Band5A.left, Y1 = Band5A.top, X2 = Band5A.left, Y2 = Band5A.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band5A.right, Y1 = Band5A.top, X2 = Band5A.right, Y2 = Band5A.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5B)
                            {
                                GridLines.List.Add(new ch { X1 = Band5B.left, Y1 = Band5B.top, X2 = Band5B.left, Y2 = Band5B.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band5B.right, Y1 = Band5B.top, X2 = Band5B.right, Y2 = Band5B.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5C)
                            {
                                GridLines.List.Add(new ch { X1 = Band5C.left, Y1 = Band5C.top, X2 = Band5C.left, Y2 = Band5C.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band5C.right, Y1 = Band5C.top, X2 = Band5C.right, Y2 = Band5C.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5D)
                            {
                                GridLines.List.Add(new ch { X1 = Band5D.left, Y1 = Band5D.top, X2 = Band5D.left, Y2 = Band5D.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band5D.right, Y1 = Band5D.top, X2 = Band5D.right, Y2 = Band5D.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                        }
                        if (ShowBand6)
                        {
                            if (ShowBand6A)
                            {
                                GridLines.List.Add(new ch { X1 = Band6A.left, Y1 = Band6A.top, X2 = Band6A.left, Y2 = Band6A.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band6A.right, Y1 = Band6A.top, X2 = Band6A.right, Y2 = Band6A.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6B)
                            {
                                GridLines.List.Add(new ch { X1 = Band6B.left, Y1 = Band6B.top, X2 = Band6B.left, Y2 = Band6B.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band6B.right, Y1 = Band6B.top, X2 = Band6B.right, Y2 = Band6B.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6C)
                            {
                                GridLines.List.Add(new ch { X1 = Band6C.left, Y1 = Band6C.top, X2 = Band6C.left, Y2 = Band6C.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band6C.right, Y1 = Band6C.top, X2 = Band6C.right, Y2 = Band6C.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6D)
                            {
                                GridLines.List.Add(new ch { X1 = Band6D.left, Y1 = Band6D.top, X2 = Band6D.left, Y2 = Band6D.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                                GridLines.List.Add(new ch { X1 = Band6D.right, Y1 = Band6D.top, X2 = Band6D.right, Y2 = Band6D.bottom, Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                        }

                        // Rows start at i = 1, so no row sits on the top edge, and the last one,
                        // at i = LevelSteps, lands on the band bottom. With a top of 20 and a gap
                        // of 30, rows fall at 50, 80 and so on up to 320. Here each sub-band is
                        // checked only against its own flag.
                        for (int i = 1; i <= LevelSteps; i++)
                        {
                            if (ShowBand24)
                            {
                                // Each row spans its band at the same truncated height, so rows
                                // line up across all visible bands.
                                GridLines.List.Add(new ch { X1 = Band24.left, Y1 = (int)((i * gap) + Band24.top), X2 = Band24.right, Y2 = (int)((i * gap) + Band24.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5A)
                            {
                                GridLines.List.Add(new ch { X1 = Band5A.left, Y1 = (int)((i * gap) + Band5A.top), X2 = Band5A.right, Y2 = (int)((i * gap) + Band5A.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5B)
                            {
                                GridLines.List.Add(new ch { X1 = Band5B.left, Y1 = (int)((i * gap) + Band5B.top), X2 = Band5B.right, Y2 = (int)((i * gap) + Band5B.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5C)
                            {
                                GridLines.List.Add(new ch { X1 = Band5C.left, Y1 = (int)((i * gap) + Band5C.top), X2 = Band5C.right, Y2 = (int)((i * gap) + Band5C.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand5D)
                            {
                                GridLines.List.Add(new ch { X1 = Band5D.left, Y1 = (int)((i * gap) + Band5D.top), X2 = Band5D.right, Y2 = (int)((i * gap) + Band5D.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6A)
                            {
                                GridLines.List.Add(new ch { X1 = Band6A.left, Y1 = (int)((i * gap) + Band6A.top), X2 = Band6A.right, Y2 = (int)((i * gap) + Band6A.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6B)
                            {
                                GridLines.List.Add(new ch { X1 = Band6B.left, Y1 = (int)((i * gap) + Band6B.top), X2 = Band6B.right, Y2 = (int)((i * gap) + Band6B.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6C)
                            {
                                GridLines.List.Add(new ch { X1 = Band6C.left, Y1 = (int)((i * gap) + Band6C.top), X2 = Band6C.right, Y2 = (int)((i * gap) + Band6C.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                            if (ShowBand6D)
                            {
                                GridLines.List.Add(new ch { X1 = Band6D.left, Y1 = (int)((i * gap) + Band6D.top), X2 = Band6D.right, Y2 = (int)((i * gap) + Band6D.top), Stroke = AxisColor.Color, StrokeThickness = AxisColor.Thickness() });
                            }
                        }
                    }
                }
            }
            catch { }
        }
    }
}
