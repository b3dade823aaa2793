/*
 * Works out the horizontal layout of the spectrum graph and passes it to the floor renderer.
 * UpdateGraphLayout scans the analyzer grid's records to find which bands and sub-bands hold
 * reachable networks. It then splits the cameraDistance width among nine graph segments in
 * proportion to their frequency spans, and stores a snapshot of settings and flags so the next
 * call can tell whether anything changed. A detected change raises ClearOnRefresh, which
 * ApplyToFloor reads to decide whether to push colours, segment graphs and presence flags into
 * floor and redraw it. ApplyToFloor should therefore run after UpdateGraphLayout, so the floor
 * gets the current geometry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WinFi.Controls.Spectrum;

namespace Spectrum.Views {
    public sealed partial class SpectrumView : UserControl {
        void UpdateGraphLayout(bool isguisetup, bool rebuild_metas) {
            // The empty catch swallows any exception. A failure partway through leaves some
            // segments with new coordinates and skips the snapshot at the end, so the next call
            // compares against the previous snapshot and sees a change again.
            try {
                double rfrom, rto;
                double tfreq, diff;
                WinFi.WiFi_Model ent;
                int sum;
                double seg, tr;
                WinFi.WiFi_Model wm;
                // Both flags mean "rebuild". With neither set, the layout, flags and
                // ClearOnRefresh keep their earlier values.
                if (isguisetup || rebuild_metas) {
                    // ClearOnRefresh is raised here on every call that passes the guard, so
                    // ApplyToFloor will redraw after any such call. The checks below assign the
                    // same flag when their own conditions hold.
                    ClearOnRefresh = true;
                    // On the first call there is no stored size. The -1 sentinel can never equal a
                    // real ActualWidth or ActualHeight, so the size check below always counts as
                    // changed on that call.
                    if (lastSize == null) {
                        lastSize = new CanvasSize() {
                            Width = -1,
                            Height = -1
                        };
                        ClearOnRefresh = true;
                    }
                    // A resize of the control changes the pixel width the segments must fill, so
                    // it counts as a change.
                    if (lastSize.Width != ActualWidth || lastSize.Height != ActualHeight) {
                        ClearOnRefresh = true;
                    }
                    // GeometryRevision is compared with the revision stored at the end of the last
                    // rebuild; lastRevision is updated in the snapshot below.
                    if (lastRevision != GeometryRevision) {
                        ClearOnRefresh = true;
                    }
                    // Compares the active view profile's band filters, the spectrum caption type
                    // and the theme against the values cached at the end of the previous rebuild.
                    // The profile is looked up through GetDisplayMode on every access, so
                    // switching display mode also counts as a change when the filters differ.
                    if (cachedBand24 != WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 || cachedBand5 != WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 || cachedBand6 != WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 || cachedCaptionType != WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType || cachedTheme != WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme) {
                        ClearOnRefresh = true;
                    }
                    if (cachedFrameType != MetricIndex) {
                        ClearOnRefresh = true;
                    }
                    // Either theme gives an alpha of 175 here.
                    if (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0) {
                        BrushAlpha = 175;
                    }
                    else {
                        BrushAlpha = 175;
                    }
                    // The band flags are cleared before the scan, so a band whose last reachable
                    // network disappeared reads as absent afterwards.
                    has24GhzNetworks = false;
                    has5GhzNetworks = false;
                    has6GhzNetworks = false;
                    // With no grid view, the else branch treats all three bands as present, which
                    // leads to a full layout of every segment.
                    if ((AnalyzerPage.DataGrid.View != null)) {
                        foreach (Syncfusion.Data.RecordEntry record in AnalyzerPage.DataGrid.View.Records) {
                            wm = (WinFi.WiFi_Model)record.Data;
                            // Unreachable networks never count towards any band, so a band that
                            // holds only unreachable entries is laid out as empty.
                            if (!wm.IsUnreachable) {
                                // Frequency decides 6 GHz first, and channel number splits what is
                                // left. A record at 5180 MHz on channel 36 fails the 5955 test and
                                // is above channel 13, so it sets only has5GhzNetworks. A record
                                // on channel 6 below 5955 sets only has24GhzNetworks.
                                if (wm.Frequency >= 5955) {
                                    has6GhzNetworks = true;
                                }
                                if (wm.CenterChannel <= 13 && wm.Frequency < 5955) {
                                    has24GhzNetworks = true;
                                }
                                if (wm.CenterChannel > 13 && wm.Frequency < 5955) {
                                    has5GhzNetworks = true;
                                }
                            }
                        }
                    }
                    else {
                        // Same fallback as for the sub-band flags below: no view means every band
                        // is assumed present.
                        has24GhzNetworks = true;
                        has5GhzNetworks = true;
                        has6GhzNetworks = true;
                    }
                    // A second pass over the same records sorts each reachable network into a
                    // sub-band by center channel. It uses the same 5955 MHz split as the first
                    // pass.
                    if ((AnalyzerPage.DataGrid.View != null)) {
                        hasUnii1Networks = false;
                        hasUnii2Networks = false;
                        hasUnii2ExtNetworks = false;
                        hasUnii3Networks = false;
                        hasUnii5Networks = false;
                        hasUnii6Networks = false;
                        hasUnii7Networks = false;
                        hasUnii8Networks = false;
                        foreach (Syncfusion.Data.RecordEntry record in AnalyzerPage.DataGrid.View.Records) {
                            ent = (WinFi.WiFi_Model)record.Data;
                            if (!ent.IsUnreachable) {
                                // 6 GHz records fall into four channel ranges: 1–93, 97–113,
                                // 117–185 and 189–233. A 6 GHz record on channel 37 sets
                                // hasUnii5Networks. Channels outside these ranges, such as 95 or
                                // 187, set no sub-band flag.
                                if (ent.Frequency >= 5955) {
                                    if (ent.CenterChannel >= 1 && !(ent.CenterChannel > 93)) {
                                        hasUnii5Networks = true;
                                    }
                                    else {
                                        if (ent.CenterChannel >= 97 && !(ent.CenterChannel > 113)) {
                                            hasUnii6Networks = true;
                                        }
                                        else {
                                            if (ent.CenterChannel >= 117 && !(ent.CenterChannel > 185)) {
                                                hasUnii7Networks = true;
                                            }
                                            else {
                                                if (ent.CenterChannel >= 189 && !(ent.CenterChannel > 233)) {
                                                    hasUnii8Networks = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                else {
                                    // Records below 5955 MHz use the ranges 32–48, 52–64, 100–144
                                    // and 149–165. A 2.4 GHz record with channel 13 or lower
                                    // matches none of them, so it sets no sub-band flag. A 5 GHz
                                    // channel such as 169 sets none either.
                                    if (ent.CenterChannel >= 32 && !(ent.CenterChannel > 48)) {
                                        hasUnii1Networks = true;
                                    }
                                    else {
                                        if (ent.CenterChannel >= 52 && !(ent.CenterChannel > 64)) {
                                            hasUnii2Networks = true;
                                        }
                                        else {
                                            if (ent.CenterChannel >= 100 && !(ent.CenterChannel > 144)) {
                                                hasUnii2ExtNetworks = true;
                                            }
                                            else {
                                                if (ent.CenterChannel >= 149 && !(ent.CenterChannel > 165)) {
                                                    hasUnii3Networks = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // With no grid view, every sub-band is assumed present, mirroring the band
                        // fallback above.
                        hasUnii1Networks = true;
                        hasUnii2Networks = true;
                        hasUnii2ExtNetworks = true;
                        hasUnii3Networks = true;
                        hasUnii5Networks = true;
                        hasUnii6Networks = true;
                        hasUnii7Networks = true;
                        hasUnii8Networks = true;
                    }
                    // Compares the current presence flags with the previous snapshot. autoRotate
                    // and animate hold the previous UNII-1 and UNII-3 flags, as stored in the
                    // snapshot below.
                    if ((cachedHas24Ghz != has24GhzNetworks || cachedHas5Ghz != has5GhzNetworks || cachedHas6Ghz != has6GhzNetworks || autoRotate != hasUnii1Networks || cachedUnii2 != hasUnii2Networks || cachedUnii2Ext != hasUnii2ExtNetworks || animate != hasUnii3Networks)) {
                        ClearOnRefresh = true;
                    }
                    {
                        // When no band holds a reachable network, the segment coordinates are left
                        // as they were. The snapshot after this block is still taken.
                        if (has24GhzNetworks || has5GhzNetworks || has6GhzNetworks) {
                            // Because && binds tighter than ||, this reads as has24 || (has5 &&
                            // has6). The shared-width layout below is used when 2.4 GHz is present
                            // or when both 5 and 6 GHz are present. Otherwise exactly one of 5 or
                            // 6 GHz is present, given the check above.
                            if (has24GhzNetworks || has5GhzNetworks && has6GhzNetworks) {
                                tfreq = cameraDistance;
                                // sum is the total frequency span of every segment that will be
                                // shown. The ISM span counts only when 2.4 GHz networks exist, and
                                // each sub-band span counts only when its flag is set.
                                sum = has24GhzNetworks ? Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start : 0;
                                if (hasUnii1Networks) {
                                    sum += Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start;
                                }
                                if (hasUnii2Networks) {
                                    sum += Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start;
                                }
                                if (hasUnii2ExtNetworks) {
                                    sum += Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start;
                                }
                                if (hasUnii3Networks) {
                                    sum += Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start;
                                }
                                if (hasUnii5Networks) {
                                    sum += Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start;
                                }
                                if (hasUnii6Networks) {
                                    sum += Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start;
                                }
                                if (hasUnii7Networks) {
                                    sum += Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start;
                                }
                                if (hasUnii8Networks) {
                                    sum += Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start;
                                }
                                // seg converts one frequency unit into width. For example, with
                                // cameraDistance 900 and two shown segments spanning 100 and 200
                                // units, seg is 3, so they occupy 0–300 and 300–900. tfreq is a
                                // double, so a zero sum divides to infinity or NaN instead of
                                // throwing.
                                seg = tfreq / sum;
                                Band24LowGraph.left = 0;
                                // Without 2.4 GHz networks the ISM segment collapses to zero width
                                // at 0, so the next segment starts at the left edge.
                                Band24LowGraph.right = has24GhzNetworks ? Band24LowGraph.left + ((Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start) * seg) : 0;
                                Band24LowGraph.top = 0;
                                Band24LowGraph.bottom = 0;
                                // Frequency_Step is width per frequency unit. Whenever the segment
                                // has non-zero width it equals seg, and 0 when the segment has
                                // collapsed.
                                Band24LowGraph.Frequency_Step = (Band24LowGraph.right - Band24LowGraph.left) / (Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start);
                                // tr is the running right edge. Each shown segment starts where
                                // the previous one ended, in the fixed order ISM, UNII-1, UNII-2,
                                // UNII-2Ext, UNII-3, then the four 6 GHz ranges.
                                tr = Band24LowGraph.right;
                                {
                                    // A segment whose flag is false is skipped entirely and keeps
                                    // whatever left/right/Frequency_Step it had from an earlier
                                    // layout. Consumers must therefore check the matching flag
                                    // before using a segment.
                                    if (hasUnii1Networks) {
                                        Band24MidGraph.top = 0;
                                        Band24MidGraph.bottom = 0;
                                        Band24MidGraph.left = tr;
                                        Band24MidGraph.right = Band24MidGraph.left + ((Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start) * seg);
                                        Band24MidGraph.Frequency_Step = ((Band24MidGraph.right - Band24MidGraph.left) / (Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start));
                                        tr = Band24MidGraph.right;
                                    }
                                    if (hasUnii2Networks) {
                                        Band24HighGraph.top = 0;
                                        Band24HighGraph.bottom = 0;
                                        Band24HighGraph.left = tr;
                                        Band24HighGraph.right = Band24HighGraph.left + ((Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start) * seg);
                                        Band24HighGraph.Frequency_Step = ((Band24HighGraph.right - Band24HighGraph.left) / (Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start));
                                        tr = Band24HighGraph.right;
                                    }
                                    if (hasUnii2ExtNetworks) {
                                        Band24UpperGraph.top = 0;
                                        Band24UpperGraph.bottom = 0;
                                        Band24UpperGraph.left = tr;
                                        Band24UpperGraph.right = Band24UpperGraph.left + ((Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start) * seg);
                                        Band24UpperGraph.Frequency_Step = ((Band24UpperGraph.right - Band24UpperGraph.left) / (Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start));
                                        tr = Band24UpperGraph.right;
                                    }
                                    if (hasUnii3Networks) {
                                        Band24TopGraph.top = 0;
                                        Band24TopGraph.bottom = 0;
                                        Band24TopGraph.left = tr;
                                        Band24TopGraph.right = Band24TopGraph.left + ((Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start) * seg);
                                        Band24TopGraph.Frequency_Step = ((Band24TopGraph.right - Band24TopGraph.left) / (Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start));
                                        tr = Band24TopGraph.right;
                                    }
                                    // The 6 GHz segments continue from the last 5 GHz segment's
                                    // right edge, so both bands share one continuous axis in this
                                    // branch.
                                    if (hasUnii5Networks) {
                                        Band5LowGraph.top = 0;
                                        Band5LowGraph.bottom = 0;
                                        Band5LowGraph.left = tr;
                                        Band5LowGraph.right = Band5LowGraph.left + ((Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start) * seg);
                                        Band5LowGraph.Frequency_Step = ((Band5LowGraph.right - Band5LowGraph.left) / (Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start));
                                        tr = Band5LowGraph.right;
                                    }
                                    if (hasUnii6Networks) {
                                        Band5MidGraph.top = 0;
                                        Band5MidGraph.bottom = 0;
                                        Band5MidGraph.left = tr;
                                        Band5MidGraph.right = Band5MidGraph.left + ((Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start) * seg);
                                        Band5MidGraph.Frequency_Step = ((Band5MidGraph.right - Band5MidGraph.left) / (Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start));
                                        tr = Band5MidGraph.right;
                                    }
                                    if (hasUnii7Networks) {
                                        Band5HighGraph.top = 0;
                                        Band5HighGraph.bottom = 0;
                                        Band5HighGraph.left = tr;
                                        Band5HighGraph.right = Band5HighGraph.left + ((Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start) * seg);
                                        Band5HighGraph.Frequency_Step = ((Band5HighGraph.right - Band5HighGraph.left) / (Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start));
                                        tr = Band5HighGraph.right;
                                    }
                                    if (hasUnii8Networks) {
                                        Band5TopGraph.top = 0;
                                        Band5TopGraph.bottom = 0;
                                        Band5TopGraph.left = tr;
                                        Band5TopGraph.right = Band5TopGraph.left + ((Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start) * seg);
                                        Band5TopGraph.Frequency_Step = ((Band5TopGraph.right - Band5TopGraph.left) / (Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start));
                                        tr = Band5TopGraph.right;
                                    }
                                }
                            }
                            else {
                                // The ISM segment spans the whole cameraDistance width from 0, so
                                // its Frequency_Step is the full width divided by its span.
                                if (has24GhzNetworks) {
                                    Band24LowGraph.left = 0;
                                    Band24LowGraph.right = cameraDistance;
                                    Band24LowGraph.top = 0;
                                    Band24LowGraph.bottom = 0;
                                    Band24LowGraph.Frequency_Step = (Band24LowGraph.right - Band24LowGraph.left) / (Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start);
                                }
                                // 5 GHz-only layout: the four 5 GHz sub-bands share the full width
                                // among themselves, starting again at 0.
                                if (has5GhzNetworks) {
                                    tfreq = cameraDistance;
                                    sum = 0;
                                    if (hasUnii1Networks) {
                                        sum += Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start;
                                    }
                                    if (hasUnii2Networks) {
                                        sum += Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start;
                                    }
                                    if (hasUnii2ExtNetworks) {
                                        sum += Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start;
                                    }
                                    if (hasUnii3Networks) {
                                        sum += Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start;
                                    }
                                    // diff plays the role of seg, but is computed from the 5 GHz
                                    // spans alone. If no 5 GHz sub-band flag is set, sum stays 0
                                    // and diff becomes infinite or NaN.
                                    diff = tfreq / sum;
                                    // The ISM segment is still given the full width here, even
                                    // though no 2.4 GHz networks are present in this branch.
                                    Band24LowGraph.left = 0;
                                    Band24LowGraph.right = cameraDistance;
                                    Band24LowGraph.top = 0;
                                    Band24LowGraph.bottom = 0;
                                    Band24LowGraph.Frequency_Step = (Band24LowGraph.right - Band24LowGraph.left) / (Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start);
                                    // rto is the running right edge for the 5 GHz segments,
                                    // starting at the left edge.
                                    rto = 0;
                                    if (hasUnii1Networks) {
                                        Band24MidGraph.top = 0;
                                        Band24MidGraph.bottom = 0;
                                        Band24MidGraph.left = rto;
                                        Band24MidGraph.right = Band24MidGraph.left + ((Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start) * diff);
                                        Band24MidGraph.Frequency_Step = ((Band24MidGraph.right - Band24MidGraph.left) / (Band24MidGraph.Frequency_End - Band24MidGraph.Frequency_Start));
                                        rto = Band24MidGraph.right;
                                    }
                                    if (hasUnii2Networks) {
                                        Band24HighGraph.top = 0;
                                        Band24HighGraph.bottom = 0;
                                        Band24HighGraph.left = rto;
                                        Band24HighGraph.right = Band24HighGraph.left + ((Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start) * diff);
                                        Band24HighGraph.Frequency_Step = ((Band24HighGraph.right - Band24HighGraph.left) / (Band24HighGraph.Frequency_End - Band24HighGraph.Frequency_Start));
                                        rto = Band24HighGraph.right;
                                    }
                                    if (hasUnii2ExtNetworks) {
                                        Band24UpperGraph.top = 0;
                                        Band24UpperGraph.bottom = 0;
                                        Band24UpperGraph.left = rto;
                                        Band24UpperGraph.right = Band24UpperGraph.left + ((Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start) * diff);
                                        Band24UpperGraph.Frequency_Step = ((Band24UpperGraph.right - Band24UpperGraph.left) / (Band24UpperGraph.Frequency_End - Band24UpperGraph.Frequency_Start));
                                        rto = Band24UpperGraph.right;
                                    }
                                    if (hasUnii3Networks) {
                                        Band24TopGraph.top = 0;
                                        Band24TopGraph.bottom = 0;
                                        Band24TopGraph.left = rto;
                                        Band24TopGraph.right = Band24TopGraph.left + ((Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start) * diff);
                                        Band24TopGraph.Frequency_Step = ((Band24TopGraph.right - Band24TopGraph.left) / (Band24TopGraph.Frequency_End - Band24TopGraph.Frequency_Start));
                                        rto = Band24TopGraph.right;
                                    }
                                }
                                // 6 GHz-only layout: the four 6 GHz ranges share the full width,
                                // using their own spans for the scale.
                                if (has6GhzNetworks) {
                                    tfreq = cameraDistance;
                                    sum = 0;
                                    if (hasUnii5Networks) {
                                        sum += Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start;
                                    }
                                    if (hasUnii6Networks) {
                                        sum += Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start;
                                    }
                                    if (hasUnii7Networks) {
                                        sum += Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start;
                                    }
                                    if (hasUnii8Networks) {
                                        sum += Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start;
                                    }
                                    diff = tfreq / sum;
                                    // As in the 5 GHz-only branch, the ISM segment is reset to the
                                    // full width.
                                    Band24LowGraph.left = 0;
                                    Band24LowGraph.right = cameraDistance;
                                    Band24LowGraph.top = 0;
                                    Band24LowGraph.bottom = 0;
                                    Band24LowGraph.Frequency_Step = (Band24LowGraph.right - Band24LowGraph.left) / (Band24LowGraph.Frequency_End - Band24LowGraph.Frequency_Start);
                                    // rfrom tracks the right edge across the 6 GHz segments,
                                    // beginning at 0.
                                    rfrom = 0;
                                    if (hasUnii5Networks) {
                                        Band5LowGraph.top = 0;
                                        Band5LowGraph.bottom = 0;
                                        Band5LowGraph.left = rfrom;
                                        Band5LowGraph.right = Band5LowGraph.left + ((Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start) * diff);
                                        Band5LowGraph.Frequency_Step = ((Band5LowGraph.right - Band5LowGraph.left) / (Band5LowGraph.Frequency_End - Band5LowGraph.Frequency_Start));
                                        rfrom = Band5LowGraph.right;
                                    }
                                    if (hasUnii6Networks) {
                                        Band5MidGraph.top = 0;
                                        Band5MidGraph.bottom = 0;
                                        Band5MidGraph.left = rfrom;
                                        Band5MidGraph.right = Band5MidGraph.left + ((Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start) * diff);
                                        Band5MidGraph.Frequency_Step = ((Band5MidGraph.right - Band5MidGraph.left) / (Band5MidGraph.Frequency_End - Band5MidGraph.Frequency_Start));
                                        rfrom = Band5MidGraph.right;
                                    }
                                    if (hasUnii7Networks) {
                                        Band5HighGraph.top = 0;
                                        Band5HighGraph.bottom = 0;
                                        Band5HighGraph.left = rfrom;
                                        Band5HighGraph.right = Band5HighGraph.left + ((Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start) * diff);
                                        Band5HighGraph.Frequency_Step = ((Band5HighGraph.right - Band5HighGraph.left) / (Band5HighGraph.Frequency_End - Band5HighGraph.Frequency_Start));
                                        rfrom = Band5HighGraph.right;
                                    }
                                    if (hasUnii8Networks) {
                                        Band5TopGraph.top = 0;
                                        Band5TopGraph.bottom = 0;
                                        Band5TopGraph.left = rfrom;
                                        Band5TopGraph.right = Band5TopGraph.left + ((Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start) * diff);
                                        Band5TopGraph.Frequency_Step = ((Band5TopGraph.right - Band5TopGraph.left) / (Band5TopGraph.Frequency_End - Band5TopGraph.Frequency_Start));
                                        rfrom = Band5TopGraph.right;
                                    }
                                }
                            }
                        }
                        // The snapshot is stored whether or not any layout was computed. The next
                        // call's comparisons use these values to decide whether to raise
                        // ClearOnRefresh.
                        lastRevision = GeometryRevision;
                        cachedFrameType = MetricIndex;
                        cachedHas24Ghz = has24GhzNetworks;
                        cachedHas5Ghz = has5GhzNetworks;
                        cachedHas6Ghz = has6GhzNetworks;
                        // autoRotate and animate store the UNII-1 and UNII-3 flags, and are read
                        // back as such in the comparison above.
                        autoRotate = hasUnii1Networks;
                        cachedUnii2 = hasUnii2Networks;
                        cachedUnii2Ext = hasUnii2ExtNetworks;
                        animate = hasUnii3Networks;
                        cachedUnii5 = hasUnii5Networks;
                        cachedUnii6 = hasUnii6Networks;
                        cachedUnii7 = hasUnii7Networks;
                        cachedUnii8 = hasUnii8Networks;
                        // Each setting is re-read here rather than reused from the comparison. A
                        // setting changed between the two reads would be cached without having
                        // triggered the change check.
                        cachedBand24 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24;
                        cachedBand5 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5;
                        cachedBand6 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6;
                        cachedCaptionType = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.CaptionType;
                        cachedTheme = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme;
                        // Stores the current control size for the next resize comparison,
                        // replacing the -1 sentinel after the first rebuild.
                        lastSize = new CanvasSize() {
                            Width = ActualWidth,
                            Height = ActualHeight
                        };
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Pushes the current colours, segment geometry and presence flags into floor and redraws
        /// it, but only while ClearOnRefresh is set. Exceptions are swallowed, so a failure leaves
        /// floor as it was and nothing is redrawn.
        /// </summary>
        void ApplyToFloor() {
            try {
                // This method reads ClearOnRefresh but does not clear it, so it redraws on every
                // call while the flag stays set.
                if (ClearOnRefresh) {
                    // Line and caption colours come from the current theme helpers. The frame
                    // colour comes from the brush for the active MetricIndex.
                    floor.XLineColor = NeutralFillColor().Color;
                    floor.YLineColor = SecondaryNeutralColor().Color;
                    floor.FrameLineColor = GetBandBrush(MetricIndex).Color;
                    floor.ChannelNumberColor = ForegroundColor();
                    // The nine segment graphs are passed as objects, after UpdateGraphLayout has
                    // set their left/right/Frequency_Step. Segments excluded by their flags still
                    // carry older coordinates, which is why the flags are passed along too.
                    floor.Graph_ISM = Band24LowGraph;
                    floor.Graph_UNII_1 = Band24MidGraph;
                    floor.Graph_UNII_2 = Band24HighGraph;
                    floor.Graph_UNII_2Ext = Band24UpperGraph;
                    floor.Graph_UNII_3 = Band24TopGraph;
                    floor.Graph_UNII_5 = Band5LowGraph;
                    floor.Graph_UNII_6 = Band5MidGraph;
                    floor.Graph_UNII_7 = Band5HighGraph;
                    floor.Graph_UNII_8 = Band5TopGraph;
                    // Hands over the per-graph network data, the channel numbers, the metric
                    // index, the geometry revision and all eleven presence flags, in the order
                    // set_Privates expects.
                    floor.set_Privates(NetworksPerGraph, channelNumbers,
                        MetricIndex,
                        GeometryRevision,
                        has24GhzNetworks,
                        has5GhzNetworks,
                        has6GhzNetworks,
                        hasUnii1Networks,
                        hasUnii2Networks,
                        hasUnii2ExtNetworks,
                        hasUnii3Networks,
                        hasUnii5Networks,
                        hasUnii6Networks,
                        hasUnii7Networks,
                        hasUnii8Networks
                    );
                    // Redraws only after the graphs, colours and flags above are set, so the new
                    // frame uses the current layout.
                    floor.redraw();
                }
            }
            catch {
            }
        }
    }
}
