/*
 * Decides whether a channel span falls inside the highlighted band of the spectrum display. The
 * graph for the highlight is chosen once from the current network's frequency and centre channel,
 * and its pixel bounds are computed once as well. Both results are cached in LastGraph, MinBound
 * and MaxBound, and later calls reuse them until other code resets those fields. A span counts
 * only when it is on the same graph as the cached one and overlaps, matches or covers the cached
 * bounds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinFi.Shared.Controls.Spectrum.Common;
using System.Windows.Media.Media3D;
using System.Windows.Media;

namespace Spectrum.Views
{
    public sealed partial class SpectrumView : UserControl, System.Windows.Markup.IComponentConnector
    {

        private void RefreshBand()
        {
            ResetSpectrum(true);
        }

        #region Drawing / View Mode Changing

        /// <summary>
        /// cstart and cstop are compared directly with MinBound and MaxBound, so they must be in
        /// the same units as left plus multiples of Frequency_Step. Any exception, including one
        /// caused by a null LastGraph, is swallowed and gives false.
        /// </summary>
        bool IsInHighlightBand(Graph_Setup findgrp,
                               double cstart,
                               double cstop)
        {

            bool ret = false;

            try
            {
                if (LastGraph == null)
                {
                    // A frequency of 5955 or more selects one of the Band5 graphs, and lower
                    // frequencies select a Band24 graph. Channels in the gaps between ranges, such
                    // as 14 to 31 or 94 to 96, assign no graph. LastGraph then stays null, the
                    // bound calculation throws, and the method returns false.
                    if (WinFiApp.GetRuntimeContext().Network.Frequency >= 5955)
                    {
                        if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 1) &&
                            (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 93))
                        {
                            LastGraph = Band5LowGraph;
                        }
                        else
                            if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 97) &&
                                (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 113))
                            {
                                LastGraph = Band5MidGraph;
                            }
                            else
                                if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 117) &&
                                    (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 185))
                                {
                                    LastGraph = Band5HighGraph;
                                }
                                else
                                    if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 189) &&
                                        (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 233))
                                    {
                                        LastGraph = Band5TopGraph;
                                    }
                    }
                    else
                    {
                        if ((WinFiApp.GetRuntimeContext().Network.CenterChannel <= 13))
                        {
                            LastGraph = Band24LowGraph;
                        }
                        else
                            if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 32) &&
                                (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 48))
                            {
                                LastGraph = Band24MidGraph;
                            }
                            else
                                if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 52) &&
                                    (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 64))
                                {
                                    LastGraph = Band24HighGraph;
                                }
                                else
                                    if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 100) &&
                                        (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 144))
                                    {
                                        LastGraph = Band24UpperGraph;
                                    }
                                    else
                                        if ((WinFiApp.GetRuntimeContext().Network.CenterChannel >= 149) &&
                                            (WinFiApp.GetRuntimeContext().Network.CenterChannel <= 165))
                                        {
                                            LastGraph = Band24TopGraph;
                                        }
                    }
                }

                // A bound of exactly 0 counts as not computed, so a bound that really works out to
                // 0 is recalculated on every call.
                if ((MinBound == 0) ||
                    (MaxBound == 0))
                {
                    int mshow_start = 0, mshow_stop = 0;

                    ComputeChannelSpan(LastGraph,
                                       WinFiApp.GetRuntimeContext().Network,
                                       ref mshow_start,
                                       ref mshow_stop);

                    // Each bound is padded by ten frequency steps. For example, with left 40,
                    // Frequency_Start 1, Frequency_Step 5 and a span of 20 to 30, MinBound is
                    // 40+19·5−50 = 85 and MaxBound is 40+29·5+50 = 235.
                    MinBound = LastGraph.left + (mshow_start - LastGraph.Frequency_Start) * LastGraph.Frequency_Step
                                                - (10 * LastGraph.Frequency_Step);
                    MaxBound = LastGraph.left + (mshow_stop - LastGraph.Frequency_Start) * LastGraph.Frequency_Step
                                                + (10 * LastGraph.Frequency_Step);
            
                }


                // Going by the bounds above, 85 and 235: a start of 100, or a stop in the range 86
                // to 235, gives true. So does an exact match of 85 and 235, or a span of 80 to 240
                // that covers both. A span of 80 to 85 gives false, because the stop must be
                // strictly above MinBound.
                if (findgrp.Name != LastGraph.Name)
                {
                    ret = false;
                }
                else
                    if ((cstart > MinBound) &&
                        (cstart < MaxBound))
                    {
                        //This is the start channel displayed
                        ret = true;
                    }
                    else
                        if ((cstop > MinBound) &&
                            (cstop <= MaxBound))
                        {
                            ret = true;
                        }
                        else
                        if ((cstart == MinBound) &&
                            (cstop == MaxBound))
                        {
                            //The exact number of channels being displayed.
                            ret = true;
                        }
                        else
                            if ((cstart < MinBound) &&
                                (cstop > MaxBound))
                            {
                                ret = true;
                            }

            }
            catch
            {
            }

            return ret;
        }

        #endregion

    }
}
