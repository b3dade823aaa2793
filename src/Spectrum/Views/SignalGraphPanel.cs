/*
 * Draws four horizontal bar gauges in a two-by-two grid, reading current, minimum, maximum and
 * average values from the runtime context's network. A render happens when the app is ready and
 * the details page is visible, or when a render has been forced through SetPendingRender.
 * Application reset requests reach that method through a queued RefreshGraph call. UpdateValues
 * lays out the grid and calls DrawGraph once per gauge. DrawGraph uses the profile thresholds for
 * the current display mode to colour the bars, through GetThresholdBrush, and to place marker
 * dots. The other public helpers are standalone math utilities that no other member here calls.
 */
namespace Spectrum.Views
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;

    public sealed class SignalGraphPanel : FrameworkElement
    {
        private Size cachedSize;
        /// <summary>
        /// Forces the next render even when the details page is hidden. SetPendingRender sets it,
        /// and it is cleared at the end of every OnRender pass.
        /// </summary>
        private bool pendingRender;
        /// <summary>
        /// Entry limit that IsAddAdded compares against the number of AnalyzerPage.LastSeenTimes.
        /// </summary>
        private int maxEntries = -1;
        /// <summary>
        /// These are only starting values. UpdateValues overwrites all four margins with 10, 0, 10
        /// and 10 on every render.
        /// </summary>
        private double marginTop = 5;
        private double marginBottom = 10;
        private double marginLeft = 10;
        private double marginRight = 10;
        /// <summary>
        /// Re-entrancy guard for OnRender. It is reset both on normal exit and in the catch, so a
        /// failed pass cannot block later ones.
        /// </summary>
        private bool isRendering = false;

        public SignalGraphPanel()
        {
            // Subscribes to application-wide reset requests. The handler queues a redraw rather
            // than drawing immediately.
            WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(OnResetRequested));
        }

        /// <summary>
        /// Borrows Panel's Background property so this element accepts Background like a panel
        /// would. The Background wrapper below reads and writes it.
        /// </summary>
        public static readonly DependencyProperty BackgroundOwnerProperty = Panel.BackgroundProperty.AddOwner(typeof(SignalGraphPanel));

        private void OnResetRequested()
        {
            // BeginInvoke queues the call on the application dispatcher at Background priority.
            // The redraw therefore runs on the UI thread after pending higher-priority work,
            // whichever thread raised the reset.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshGraph));
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundOwnerProperty); }
            set { SetValue(BackgroundOwnerProperty, value); }
        }

        public void SetPendingRender(bool value)
        {
            pendingRender = value;

            // && binds tighter than ||, so this reads as (ready and details visible) or forced. A
            // forced render invalidates even when the page is hidden.
            if (MainWindow2.IsReady && GraphSettingsPage.IsDetailsVisible() || pendingRender)
            {
                cachedSize.Height = 0;
                InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            try
            {
                // If OnRender is re-entered while a pass is running, the inner call draws nothing.
                if (!isRendering)
                {
                    isRendering = true;

                    // This is the same gate as in SetPendingRender. Without a forced render,
                    // nothing is drawn unless the details page is showing.
                    if (MainWindow2.IsReady && GraphSettingsPage.IsDetailsVisible() || pendingRender)
                    {
                        // With no current network the panel stays blank, because UpdateValues
                        // would dereference Network for every gauge.
                        if (WinFiApp.GetRuntimeContext().Network != null)
                        {
                            UpdateValues(drawingContext);
                        }
                    }

                    isRendering = false;
                }
            }
            catch
            {
                isRendering = false;
            }

            // Cleared after every pass, whether it drew, was skipped or failed. A
            // SetPendingRender(true) therefore forces exactly one render.
            pendingRender = false;
        }

        /// <summary>
        /// Splits RenderSize into a two-by-two grid and draws one gauge per cell. Any exception,
        /// such as Network becoming null mid-pass, stops the remaining gauges and is swallowed.
        /// </summary>
        private void UpdateValues(DrawingContext drawingContext)
        {
            try
            {
                marginTop = 10;
                marginBottom = 0;
                marginLeft = 10;
                marginRight = 10;

                double textWidth = 10;
                double textHeight = 10;

                // Example: a 400×200 panel gives graphWidth (400−10−10−10)/2 = 185 and graphHeight
                // (200−10−0−10)/2 = 90. The cells then start at (10,10), (205,10), (10,110) and
                // (205,110), with the 10-pixel text gap between columns and rows.
                double graphHeight = (RenderSize.Height - marginTop - marginBottom - textHeight) / 2;
                double graphWidth = (RenderSize.Width - marginLeft - marginRight - textWidth) / 2;

                double rssiTop = marginTop;
                double rssiLeft = marginLeft;

                double snrTop = marginTop;
                double snrLeft = marginLeft + graphWidth + textWidth;

                double qualityTop = marginTop + graphHeight + textHeight;
                double qualityLeft = marginLeft;

                double utilizationTop = marginTop + graphHeight + textHeight;
                double utilizationLeft = marginLeft + graphWidth + textWidth;

                // Top-left gauge. Passing −100 as minimum makes DrawGraph label the ticks −90 to
                // −10 instead of 10 to 90. The isSeen flag is the result of comparing Seen with a
                // resource string.
                DrawGraph(drawingContext, WinFiApp.GetRuntimeContext().Network.Seen == ResourceStrings.Get(1626850111), rssiLeft, rssiTop, graphWidth, graphHeight, -100, 0, 10,
                    WinFiApp.GetRuntimeContext().Network.RSSI, WinFiApp.GetRuntimeContext().Network.MaxRSSI, WinFiApp.GetRuntimeContext().Network.MinRSSI, WinFiApp.GetRuntimeContext().Network.AvgRSSI,
                    ResourceStrings.Get(1626850057), ResourceStrings.Get(1626850050));

                DrawGraph(drawingContext, WinFiApp.GetRuntimeContext().Network.Seen == ResourceStrings.Get(1626850111), snrLeft, snrTop, graphWidth, graphHeight, 0, 100, 10,
                    WinFiApp.GetRuntimeContext().Network.SNR, WinFiApp.GetRuntimeContext().Network.MaxSNR, WinFiApp.GetRuntimeContext().Network.MinSNR, WinFiApp.GetRuntimeContext().Network.AvgSNR,
                    ResourceStrings.Get(1626850076), ResourceStrings.Get(1626850070));

                DrawGraph(drawingContext, WinFiApp.GetRuntimeContext().Network.Seen == ResourceStrings.Get(1626850111), qualityLeft, qualityTop, graphWidth, graphHeight, 0, 100, 10,
                    WinFiApp.GetRuntimeContext().Network.LinkQuality, WinFiApp.GetRuntimeContext().Network.MaxLinkQuality, WinFiApp.GetRuntimeContext().Network.MinLinkQuality, WinFiApp.GetRuntimeContext().Network.AvgLinkQuality,
                    ResourceStrings.Get(1626850145), ResourceStrings.Get(1626850170));

                // Bottom-right gauge. It uses its own colours only when BSSLoad is zero and Seen
                // matches. Each of its four values is clamped to 0 or more first.
                DrawGraph(drawingContext, WinFiApp.GetRuntimeContext().Network.BSSLoad == 0 && WinFiApp.GetRuntimeContext().Network.Seen == ResourceStrings.Get(1626850111), utilizationLeft, utilizationTop, graphWidth, graphHeight, 0, 100, 10,
                    ClampNonNegative(WinFiApp.GetRuntimeContext().Network.ChannelUtilization), ClampNonNegative(WinFiApp.GetRuntimeContext().Network.MaxChannelUtilization), ClampNonNegative(WinFiApp.GetRuntimeContext().Network.MinChannelUtilization), ClampNonNegative(WinFiApp.GetRuntimeContext().Network.AvgChannelUtilization),
                    ResourceStrings.Get(1626850162), ResourceStrings.Get(1626850170));
            }
            catch { }
        }

        /// <summary>
        /// Draws one gauge inside the given cell. A header row of value, minimum, maximum and
        /// average is right-aligned, with the title text at the left. Below it sits a framed bar
        /// showing the maximum and the current value as percentages of the bar width, 9 tick lines
        /// with labels, and dots at the three threshold starts. Errors are swallowed, so a failure
        /// leaves the gauge partly drawn.
        /// </summary>
        private void DrawGraph(DrawingContext drawingContext, bool isSeen, double left, double top, double width, double height, double minimum, double maximum, double step, double value, double maxValue, double minValue, double avgValue, string title, string unit)
        {
            try
            {
                double padding = 5;
                double lineWidth = 2;
                double leftMargin = 5;
                double rightMargin = 5;
                double tickTextOffset = 5;
                double labelGap = 5;
                double groupGap = 20;
                int thresholdIndex;
                double markerRadius;

                // When the graph colour setting is 1, bars take red, warning, green or blue from
                // the thresholds instead of the gauge's fixed brush.
                bool useThresholdColors = WinFiApp.GetSettingsHost().GetSettings().Graphs.DetailsSignals.Colors == 1;
                // These stay as the unreachable brush unless isSeen is true and the title matches
                // one of the four known gauge titles.
                SolidColorBrush fillBrush = WinFiApp.UnreachableFontBrush;
                SolidColorBrush outlineBrush = WinFiApp.UnreachableFontBrush;

                if (isSeen)
                {
                    if (title == ResourceStrings.Get(1626850057))
                    {
                        fillBrush = WinFiApp.RssiBrush;
                        outlineBrush = WinFiApp.RssiBrush;
                    }
                    else if (title == ResourceStrings.Get(1626850076))
                    {
                        fillBrush = WinFiApp.SnrBrush;
                        outlineBrush = WinFiApp.SnrBrush;
                    }
                    else if (title == ResourceStrings.Get(1626850145))
                    {
                        fillBrush = WinFiApp.SignalQualityBrush;
                        outlineBrush = WinFiApp.SignalQualityBrush;
                    }
                    else if (title == ResourceStrings.Get(1626850162))
                    {
                        fillBrush = WinFiApp.ChannelUtilizationBrush;
                        outlineBrush = WinFiApp.ChannelUtilizationBrush;
                    }
                }

                // The culture and font family both come from resource strings. All number
                // formatting below uses this culture.
                CultureInfo culture = CultureInfo.GetCultureInfo(ResourceStrings.Get(1626850133));
                Typeface typeface = new Typeface(ResourceStrings.Get(1626850209));

                // Draws the title at the left edge. Its Height also sets the frame geometry
                // further down.
                FormattedText titleText = new FormattedText(title, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.SurfaceBrush);
                titleText.SetFontWeight(FontWeights.Normal);
                drawingContext.DrawText(titleText, new Point(left + leftMargin, top + padding));

                FormattedText titleLabel = new FormattedText(title, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.BorderBrush);
                FormattedText valueText = new FormattedText(value.ToString() + ResourceStrings.Get(1626849438) + unit, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.SurfaceBrush);
                FormattedText minLabel = new FormattedText(ResourceStrings.Get(1626850238), culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.BorderBrush);
                FormattedText minText = new FormattedText(minValue.ToString() + ResourceStrings.Get(1626849438) + unit, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.SurfaceBrush);
                FormattedText maxLabel = new FormattedText(ResourceStrings.Get(1626850184), culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.BorderBrush);
                FormattedText maxText = new FormattedText(maxValue.ToString() + ResourceStrings.Get(1626849438) + unit, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.SurfaceBrush);
                FormattedText avgLabel = new FormattedText(ResourceStrings.Get(1626850178), culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.BorderBrush);
                FormattedText avgText = new FormattedText(avgValue.ToString() + ResourceStrings.Get(1626849438) + unit, culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.SurfaceBrush);

                // The header is laid out right to left from the cell's right edge. Each label sits
                // 5 pixels before its value, and each label/value group is 20 pixels from the
                // next. Long text can therefore run leftward over the title.
                double textLeft = left + width - rightMargin;
                avgText.SetFontWeight(FontWeights.Normal);
                textLeft -= avgText.Width;
                drawingContext.DrawText(avgText, new Point(textLeft, top + padding));

                avgLabel.SetFontWeight(FontWeights.Thin);
                textLeft = textLeft - labelGap - avgLabel.Width;
                drawingContext.DrawText(avgLabel, new Point(textLeft, top + padding));

                maxText.SetFontWeight(FontWeights.Normal);
                textLeft = textLeft - groupGap - maxText.Width;
                drawingContext.DrawText(maxText, new Point(textLeft, top + padding));

                maxLabel.SetFontWeight(FontWeights.Thin);
                textLeft = textLeft - labelGap - maxLabel.Width;
                drawingContext.DrawText(maxLabel, new Point(textLeft, top + padding));

                minText.SetFontWeight(FontWeights.Normal);
                textLeft = textLeft - groupGap - minText.Width;
                drawingContext.DrawText(minText, new Point(textLeft, top + padding));

                minLabel.SetFontWeight(FontWeights.Thin);
                textLeft = textLeft - labelGap - minLabel.Width;
                drawingContext.DrawText(minLabel, new Point(textLeft, top + padding));

                valueText.SetFontWeight(FontWeights.Normal);
                textLeft = textLeft - groupGap - valueText.Width;
                drawingContext.DrawText(valueText, new Point(textLeft, top + padding));

                titleLabel.SetFontWeight(FontWeights.Thin);
                textLeft = textLeft - labelGap - titleLabel.Width;
                drawingContext.DrawText(titleLabel, new Point(textLeft, top + padding));

                // Example: with top 10 and a title 19 high, frameTop = 10 + 5×2 + 19 = 39 and
                // frameHeight = 90 − 20 − 38 = 32. The bar is then inset 4 pixels on each side,
                // giving barHeight 24.
                double frameTop = top + padding * lineWidth + titleText.Height;
                double frameLeft = left + leftMargin;
                double frameWidth = width - leftMargin - rightMargin;
                double frameHeight = height - padding * (lineWidth * 2) - titleText.Height * 2;
                double barLeft = frameLeft + lineWidth * 2;
                double barTop = frameTop + lineWidth * 2;
                double barWidth = frameWidth - lineWidth * 4;
                double barHeight = frameHeight - lineWidth * 4;

                // The bar is never shorter than 4 pixels, even in a very small cell. The frame
                // itself is only drawn when its size is positive.
                if (barHeight <= 4)
                {
                    barHeight = 4;
                }

                // Pixels per percent. The bar always spans 0–100 whatever the minimum and maximum
                // arguments are.
                double scale = barWidth / 100;

                // A negative value is shown as its distance from −100, so −70 fills 30% of the
                // bar. A non-negative value is used as the percentage directly.
                double valuePercent = (value < 0) ? (100 - Math.Abs(value)) : (value);
                double maxPercent = (maxValue < 0) ? (100 - Math.Abs(maxValue)) : (maxValue);

                // A new brush, so changing its opacity leaves the shared fill brush untouched.
                SolidColorBrush translucentBrush = new SolidColorBrush(fillBrush.Color);
                translucentBrush.Opacity = 0.35;

                Pen outlinePen;

                // Non-short-circuit & is used, but both operands are plain bools, so the result is
                // the same as &&.
                if (useThresholdColors & isSeen)
                {
                    SolidColorBrush maxBrush = GetThresholdBrush(title, maxPercent);
                    SolidColorBrush valueBrush = GetThresholdBrush(title, valuePercent);
                    outlinePen = new Pen(valueBrush, lineWidth);

                    if (frameWidth > 0 && frameHeight > 0)
                    {
                        drawingContext.DrawRectangle(WinFiApp.ForegroundBrush, outlinePen, new Rect(frameLeft, frameTop, frameWidth, frameHeight));
                    }

                    // GetThresholdBrush returns a fresh brush on every call, so dimming it here
                    // affects only this maximum bar.
                    maxBrush.Opacity = 0.35;

                    if (maxPercent * scale > 0 && barHeight > 0)
                    {
                        drawingContext.DrawRectangle(maxBrush, null, new Rect(barLeft, barTop, maxPercent * scale, barHeight));
                    }

                    if (valuePercent * scale > 0 && barHeight > 0)
                    {
                        drawingContext.DrawRectangle(valueBrush, null, new Rect(barLeft, barTop, valuePercent * scale, barHeight));
                    }
                }
                else
                {
                    outlinePen = new Pen(outlineBrush, lineWidth);

                    if (frameWidth > 0 && frameHeight > 0)
                    {
                        drawingContext.DrawRectangle(WinFiApp.ForegroundBrush, outlinePen, new Rect(frameLeft, frameTop, frameWidth, frameHeight));
                    }

                    if (maxPercent * scale > 0 && barHeight > 0)
                    {
                        // Opaque foreground is drawn first so the 35% fill tint below it looks the
                        // same whatever lies behind the panel.
                        drawingContext.DrawRectangle(WinFiApp.ForegroundBrush, null, new Rect(barLeft, barTop, maxPercent * scale, barHeight));
                    }

                    if (maxPercent * scale > 0 && barHeight > 0)
                    {
                        drawingContext.DrawRectangle(translucentBrush, null, new Rect(barLeft, barTop, maxPercent * scale, barHeight));
                    }

                    if (valuePercent * scale > 0 && barHeight > 0)
                    {
                        drawingContext.DrawRectangle(fillBrush, null, new Rect(barLeft, barTop, valuePercent * scale, barHeight));
                    }
                }

                // Nine ticks at 10% steps. The ends of the bar at 0 and 100 get no tick.
                for (int tick = 1; tick < 10; tick++)
                {
                    double tickX = barLeft + tick * 10 * scale;
                    // Ticks inside the filled extent, that is the larger of maximum and current,
                    // are drawn thick in the foreground colour. Ticks beyond it are thin in the
                    // outline colour.
                    bool isFilled = tickX <= barLeft + Math.Max(maxPercent, valuePercent) * scale;
                    drawingContext.DrawLine(new Pen(isFilled ? WinFiApp.ForegroundBrush : outlinePen.Brush, isFilled ? lineWidth : 1), new Point(tickX, barTop - lineWidth), new Point(tickX, barTop + barHeight + lineWidth));

                    // With minimum 0, the labels read 10 to 90. Otherwise tick 1 gives −(10−1)×10
                    // = −90 and tick 9 gives −10.
                    FormattedText tickText = new FormattedText(((minimum == 0) ? (tick * 10) : (0 - (10 - tick) * 10)).ToString(), culture, FlowDirection.LeftToRight, typeface, 14, WinFiApp.BorderBrush);
                    tickText.SetFontWeight(FontWeights.Thin);
                    drawingContext.DrawText(tickText, new Point(tickX - tickText.Width / 2, frameTop + frameHeight + tickTextOffset));
                }

                // The title selects the threshold row. An unrecognised title falls back to row 0.
                thresholdIndex = 0;
                markerRadius = 5;

                if (title == ResourceStrings.Get(1626850057))
                {
                    thresholdIndex = 0;
                }
                else if (title == ResourceStrings.Get(1626850076))
                {
                    thresholdIndex = 1;
                }
                else if (title == ResourceStrings.Get(1626850145))
                {
                    thresholdIndex = 2;
                }
                else if (title == ResourceStrings.Get(1626850162))
                {
                    thresholdIndex = 3;
                }

                // Thresholds come from the view profile for the current display mode. Each
                // Thresholds access repeats the whole settings lookup.
                double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_Start;
                double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_Start;
                double poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Poor_Start;

                // Row 0 thresholds are inverted to match the bar mapping. For example, Poor_Start
                // 80 puts the dot at 20%, under the −80 position on the tick scale. Each threshold
                // gets a dot on both the top and bottom frame edges.
                double markerX = barLeft + ((thresholdIndex != 0) ? (poorStart) : (100 - poorStart)) * scale;
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop), markerRadius, markerRadius);
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop + frameHeight), markerRadius, markerRadius);

                markerX = barLeft + ((thresholdIndex != 0) ? (weakStart) : (100 - weakStart)) * scale;
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop), markerRadius, markerRadius);
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop + frameHeight), markerRadius, markerRadius);

                markerX = barLeft + ((thresholdIndex != 0) ? (goodStart) : (100 - goodStart)) * scale;
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop), markerRadius, markerRadius);
                drawingContext.DrawEllipse(WinFiApp.BorderBrush, null, new Point(markerX, frameTop + frameHeight), markerRadius, markerRadius);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Negative input becomes 0, so the bar is not drawn for it.
        /// </summary>
        public int ClampNonNegative(int value)
        {
            int result = (value < 0) ? 0 : value;
            return result;
        }

        public float ToRadians(float degrees)
        {
            // Converts degrees to radians with a single-precision π, so 180 gives about 3.1415927.
            float result = degrees * 3.1415927f / 180f;
            return result;
        }

        public static Point GetLineCoefficients(Point first, Point second)
        {
            double firstDelta = first.X - first.Y;
            double secondDelta = second.X - second.Y;
            double slope = secondDelta / firstDelta;
            double intercept = second.X + slope * first.X;

            Point result = new Point { X = slope, Y = intercept };

            return result;
        }

        /// <summary>
        /// Takes the acute angle from the absolute X and Y deltas, then adds a quadrant offset.
        /// </summary>
        public static double GetBearing(Point from, Point to)
        {
            double deltaY = Math.Abs(to.Y - from.Y);
            double deltaX = Math.Abs(to.X - from.X);

            double angle = Math.Atan2(deltaY, deltaX) * 180 / Math.PI;

            // Example: from (0,0) to (1,1), Y grows and X grows, so 45 + 270 = 315. When Y does
            // not grow and X shrinks, 90 is added. When neither grows, the acute angle is returned
            // unchanged.
            if (to.Y > from.Y)
            {
                if (to.X < from.X)
                {
                    angle += 180;
                }
                else
                {
                    angle += 270;
                }
            }
            else
            {
                if (to.X < from.X)
                {
                    angle += 90;
                }
            }
            return angle;
        }

        /// <summary>
        /// True when the whole collection fits within maxEntries, or when the key is within
        /// maxEntries of the count. Example: with 50 entries and a limit of 20, key 35 gives 15
        /// (true) and key 20 gives 30 (false).
        /// </summary>
        private bool IsAddAdded(KeyValuePair<int, DateTime> kvp)
        {
            bool result;
            if (AnalyzerPage.LastSeenTimes.Count() <= maxEntries)
            {
                result = true;
            }
            else
            {
                if (AnalyzerPage.LastSeenTimes.Count() - kvp.Key <= maxEntries)
                {
                    result = true;
                }
                else result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns a new brush whose colour is the threshold band that percent falls into for the
        /// gauge named by title. If no band matches, the colour is blue.
        /// </summary>
        private SolidColorBrush GetThresholdBrush(string title, double percent)
        {
            SolidColorBrush brush;
            int index = 0;
            double goodStart, goodEnd, weakStart, weakEnd, poorStart;

            if (title == ResourceStrings.Get(1626850057))
            {
                index = 0;
            }
            else if (title == ResourceStrings.Get(1626850076))
            {
                index = 1;
            }
            else if (title == ResourceStrings.Get(1626850145))
            {
                index = 2;
            }
            else if (title == ResourceStrings.Get(1626850162))
            {
                index = 3;
            }

            // Undoes DrawGraph's −100 mapping for the top-left gauge's title. A bar percent of 30
            // becomes 70 again before comparing with that row's thresholds.
            if (title == ResourceStrings.Get(1626850057))
            {
                percent = 100 - percent;
            }

            goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start;
            goodEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_End;
            weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start;
            weakEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_End;
            poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start;

            brush = new SolidColorBrush();

            // Theme 0 uses yellow for the middle band; any other theme uses orange.
            Color warningColor = (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0) ? (Colors.Yellow) : (Colors.Orange);

            // For these two titles, higher is worse. Anything above Poor_Start is red, and the
            // weak and good bands are (Start, End] ranges. Example: 85 with Poor_Start 80 gives
            // red.
            if (title == ResourceStrings.Get(1626850057) || title == ResourceStrings.Get(1626850162))
            {
                if (percent > poorStart)
                {
                    brush.Color = Colors.Red;
                }
                else if (percent > weakStart && percent <= weakEnd)
                {
                    brush.Color = warningColor;
                }
                else if (percent > goodStart && percent <= goodEnd)
                {
                    brush.Color = Colors.Green;
                }
                else
                {
                    brush.Color = Colors.Blue;
                }
            }
            else
            {
                // For the other titles, lower is worse. Anything below Poor_Start is red, and each
                // band runs downward from Start, exclusive, to End, inclusive.
                if (percent < poorStart)
                {
                    brush.Color = Colors.Red;
                }
                else if (percent < weakStart && percent >= weakEnd)
                {
                    brush.Color = warningColor;
                }
                else if (percent < goodStart && percent >= goodEnd)
                {
                    brush.Color = Colors.Green;
                }
                else
                {
                    brush.Color = Colors.Blue;
                }
            }
            return brush;
        }

        /// <summary>
        /// Builds a vertical red-to-blue gradient from one threshold row, with each colour change
        /// placed between adjacent threshold starts. Values are scaled from percent to the 0–1
        /// range used by gradient offsets.
        /// </summary>
        private LinearGradientBrush CreateThresholdGradient(int index)
        {
            LinearGradientBrush gradient;
            double weakStop;
            double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start / 100d;
            double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start / 100d;
            double poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start / 100d;

            double goodStop, poorStop;
            // Row 0 is inverted the same way as the bar mapping, so 80 becomes 0.2.
            if (index == 0)
            {
                goodStart = 1 - goodStart;
                weakStart = 1 - weakStart;
                poorStart = 1 - poorStart;
            }

            goodStop = goodStart;
            weakStop = weakStart;
            poorStop = poorStart;

            // Row 3 swaps the good and poor stops. The start and end points below also run top to
            // bottom instead of bottom to top.
            if (index == 3)
            {
                goodStop = poorStart;
                weakStop = weakStart;
                poorStop = goodStart;
            }

            gradient = new LinearGradientBrush();
            gradient.StartPoint = new Point(0.5, (index == 3) ? (0) : (1));
            gradient.EndPoint = new Point(0.5, (index != 3) ? (0) : (1));
            // Stop order: red at offset 0, then the warning colour halfway between the poor and
            // weak stops, then green halfway between weak and good, ending blue at 1.
            gradient.GradientStops.Add(new GradientStop(Colors.Red, 0));
            gradient.GradientStops.Add(new GradientStop((WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0) ? (Colors.Yellow) : (Colors.Orange), poorStop + (weakStop - poorStop) / 2));
            gradient.GradientStops.Add(new GradientStop(Colors.Green, weakStop + (goodStop - weakStop) / 2));
            gradient.GradientStops.Add(new GradientStop(Colors.Blue, goodStop + (1 - weakStop) / 2));
            gradient.GradientStops.Add(new GradientStop(Colors.Blue, 1));

            return gradient;
        }

        private void RefreshGraph()
        {
            // Forces one render even if the details page is hidden.
            SetPendingRender(true);
        }
    }
}
