/*
 * Draws five circular gauges for the currently selected network: a central RSSI gauge with SNR,
 * link quality, channel load and MCS gauges around it. OnRender draws only when the main window is
 * ready and device capabilities are active, or when a forced redraw is pending, and only when a
 * network is selected. It passes control to RenderGauges, which picks a layout from the control's
 * RenderSize and then calls DrawGauge once for each metric. DrawGauge turns each value into an
 * angle on a 320-degree dial, building arcs through DrawArc, text through CreateText and optional
 * threshold colours through GetThresholdBrush. Reset notifications are queued onto the UI
 * dispatcher as ForceRedraw calls.
 */
namespace Spectrum.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// Custom gauge widget control for displaying Wi-Fi metrics with colored arc segments.
    /// </summary>
    public sealed class SignalGaugePanel : FrameworkElement
    {
        /// <summary>
        /// Reuses the Panel background property, including its metadata, so this element exposes
        /// Background the way a panel does. The Background wrapper below reads and writes this same
        /// property.
        /// </summary>
        public static readonly DependencyProperty BackgroundBrushProperty = Panel.BackgroundProperty.AddOwner(typeof(SignalGaugePanel));

        /// <summary>
        /// Keys passed to ResourceStrings.GetString for titles, units, labels, the culture name and
        /// the font family. The title strings also act as identifiers: DrawGauge and
        /// GetThresholdBrush compare their title argument against them to choose accent brushes,
        /// threshold entries and the MCS-specific paths, so changing a title key changes which
        /// branches match.
        /// </summary>
        private const int SeenStateKey = 1626850111;
        private const int RssiTitleKey = 1626850057;
        private const int RssiUnitKey = 1626850050;
        private const int SnrTitleKey = 1626850076;
        private const int SnrUnitKey = 1626850070;
        private const int LinkTitleKey = 1626850145;
        private const int LinkUnitKey = 1626850170;
        private const int LoadTitleKey = 1626850162;
        private const int McsTitleKey = 1626850127;
        private const int McsUnitKey = 1626850136;
        private const int CultureKey = 1626850133;
        private const int FontFamilyKey = 1626850209;
        private const int MinLabelKey = 1626850238;
        private const int MaxLabelKey = 1626850184;
        private const int AvgLabelKey = 1626850178;

        private Size cachedSize;
        /// <summary>
        /// Set by UpdateRedrawState and cleared at the end of every OnRender call, so a forced
        /// redraw covers only the next render pass.
        /// </summary>
        private bool forceRedraw;

        /// <summary>
        /// Starting margins. RenderGauges assigns all four again on every call before it reads
        /// them, so these initial values are replaced before any gauge is laid out.
        /// </summary>
        private double marginTop = 5d;
        private double marginBottom = 10d;
        private double marginLeft = 10d;
        private double marginRight = 10d;

        /// <summary>
        /// Re-entrancy guard for OnRender. It is cleared on the normal path and in the catch block.
        /// </summary>
        private bool isRendering = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalGaugePanel"/> class.
        /// </summary>
        public SignalGaugePanel()
        {
            // Registers for app-wide reset notifications. The handler does not draw directly but
            // posts work to the dispatcher, so the redraw always runs on the UI thread whichever
            // thread raises the reset.
            WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(this.OnResetRequested));
        }

        /// <summary>
        /// Handles reset notifications.
        /// Dispatches the redraw request back to the main thread.
        /// </summary>
        private void OnResetRequested()
        {
            // BeginInvoke returns at once. At Background priority, higher-priority dispatcher work
            // such as input and layout runs first, and then ForceRedraw calls
            // UpdateRedrawState(true).
            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new Action(this.ForceRedraw));
        }

        /// <summary>
        /// Gets or sets the background brush of the gauge control.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundBrushProperty); }
            set { SetValue(BackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Invalidates the visual rendering of the gauge control.
        /// </summary>
        /// <param name="force">Whether to invalidate regardless of the view state.</param>
        public void UpdateRedrawState(bool force)
        {
            // Stored before the check so that OnRender, which runs later, still sees the flag.
            // Passing false also clears a forced request that has not been rendered yet.
            this.forceRedraw = force;

            // && binds tighter than ||, so this reads as (ready and active) or forced. OnRender
            // evaluates the same expression again when it draws.
            bool shouldRedraw = MainWindow2.IsReady &&
                DeviceCapabilities.IsActive() || this.forceRedraw;

            if (shouldRedraw)
            {
                this.cachedSize.Height = 0;
                // InvalidateVisual only schedules a new render. OnRender then runs later on the UI
                // thread and checks the same condition again before drawing anything.
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Overrides the OnRender method to draw the gauge content.
        /// </summary>
        /// <param name="drawingContext">Drawing context to write to.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            try
            {
                // When a render is already in progress, this call draws nothing and only clears
                // forceRedraw at the end.
                bool notRendering = !this.isRendering;

                if (notRendering)
                {
                    this.isRendering = true;

                    // Evaluated again here because WPF also calls OnRender for its own layout
                    // passes, where no forced flag has been set, and state can change between
                    // UpdateRedrawState and the actual render.
                    bool shouldDraw = MainWindow2.IsReady &&
                        DeviceCapabilities.IsActive() || this.forceRedraw;

                    if (shouldDraw)
                    {
                        // With no selected network, nothing is drawn and the element renders
                        // empty.
                        bool hasNetwork = WinFiApp.GetRuntimeContext().Network != null;

                        if (hasNetwork) { this.RenderGauges(drawingContext); }
                    }

                    this.isRendering = false;
                }
            }
            catch
            {
                // Resets the guard so that an exception in one pass does not stop every later
                // render from drawing.
                this.isRendering = false;
            }

            // Runs on every path, including the re-entrant one. A forced redraw is therefore used
            // up by the first render after it was requested.
            this.forceRedraw = false;
        }

        /// <summary>
        /// Lays out and renders the gauge visual elements.
        /// </summary>
        private void RenderGauges(
            DrawingContext drawingContext)
        {
            try
            {
                // The negative bottom margin lets gauges aligned to the bottom reach three units
                // past the control's lower edge.
                this.marginTop = 10;
                this.marginBottom = -3;
                this.marginLeft = 10;
                this.marginRight = 10;

                double availableWidth = this.RenderSize.Width -
                    this.marginLeft -
                    this.marginRight;

                // Largest square that fits inside the margins. The RSSI gauge starts at this size
                // and is centred horizontally. For example, a 1000 by 500 control gives min(980,
                // 493) = 493.
                double mainSize = Math.Min(
                    availableWidth,
                    this.RenderSize.Height -
                    this.marginTop -
                    this.marginBottom);

                double spacing = 10;

                double mainTop = this.marginTop;
                double mainLeft = this.RenderSize.Width / 2 - mainSize / 2;
                // Default SNR placement: 80% of the main size, aligned to the bottom and placed
                // left of main. Every layout branch below assigns its own SNR values over these.
                double snrSize = mainSize * 0.8;
                double snrTop = this.RenderSize.Height -
                    this.marginBottom - snrSize;
                double snrLeft = mainLeft - snrSize - spacing;

                // The other three gauges start at zero size and position. Each layout branch below
                // fills them in.
                double linkSize = 0, linkTop = 0, linkLeft = 0;
                double loadSize = 0, loadTop = 0, loadLeft = 0;
                double mcsSize = 0, mcsTop = 0, mcsLeft = 0;

                // Width each gauge would get if all five sat in a single row with four gaps
                // between them.
                double rowGaugeSize = (this.RenderSize.Width -
                    this.marginLeft -
                    this.marginRight -
                    (spacing * 4)) / 5;

                // The row layout is chosen when that row width exceeds the available height, that
                // is, when the control is wide and short. Example: 1200 by 200 gives (1200 - 20 -
                // 40) / 5 = 228 against 200 - 10 + 3 = 193, so all five gauges go in one row.
                bool useRowLayout =
                    rowGaugeSize > this.RenderSize.Height -
                    this.marginTop -
                    this.marginBottom;

                if (useRowLayout)
                {
                    spacing = 10;

                    // In the row, every gauge takes mainSize, which here equals the available
                    // height. From left to right the order is MCS, SNR, RSSI, link quality and
                    // load, with one spacing between each. In the 1200 by 200 example the left
                    // edges are 97.5, 300.5, 503.5, 706.5 and 909.5.
                    snrSize = mainSize;
                    snrTop = this.marginTop;
                    snrLeft = mainLeft - snrSize - spacing;

                    linkSize = mainSize;
                    linkTop = this.marginTop;
                    linkLeft = mainLeft + mainSize + spacing;

                    loadSize = mainSize;
                    loadTop = this.marginTop;
                    loadLeft = mainLeft + mainSize + linkSize + spacing + spacing;

                    mcsSize = mainSize;
                    mcsTop = this.marginTop;
                    mcsLeft = snrLeft - mcsSize - spacing;
                }
                else
                {
                    spacing = 10;

                    // cornerSize divides the width left beside the main gauge among four gauges.
                    // sideSize is half the available height after one spacing, which is the size
                    // for a two-high stack on each side of main.
                    double cornerSize = (this.RenderSize.Width -
                        this.marginLeft -
                        this.marginRight -
                        (spacing * 4) - mainSize) / 4;

                    double sideSize = (this.RenderSize.Height -
                        this.marginTop -
                        this.marginBottom - spacing) / 2;

                    // The corner layout is chosen when the four-way width share plus 100 reaches
                    // the half-height size. Example: 1400 by 500 gives cornerSize (1400 - 60 -
                    // 493) / 4 = 211.75 and sideSize (500 - 17) / 2 = 241.5, and 311.75 >= 241.5
                    // selects it. A 1000 by 500 control (111.75 + 100 < 241.5) goes to the side
                    // layout instead.
                    bool useCornerLayout = cornerSize + 100 >= sideSize;

                    if (useCornerLayout)
                    {
                        // MCS sits in the bottom-left corner and load in the bottom-right, both at
                        // cornerSize and aligned to the bottom.
                        mcsSize = cornerSize;
                        mcsTop = this.RenderSize.Height -
                            this.marginBottom - mcsSize;
                        mcsLeft = this.marginLeft;

                        loadSize = cornerSize;
                        loadTop = this.RenderSize.Height -
                            this.marginBottom - loadSize;
                        loadLeft = this.RenderSize.Width -
                            loadSize - this.marginRight;

                        // SNR and link quality are placed in the space between a corner gauge and
                        // the main gauge. The code takes the line from the MCS centre to the main
                        // centre and measures how much of it remains after each gauge's radius
                        // plus one spacing is removed.
                        Point mainCenter = new Point(
                            mainLeft + mainSize / 2,
                            mainTop + mainSize / 2);
                        Point cornerCenter = new Point(
                            mcsLeft + mcsSize / 2,
                            mcsTop + mcsSize / 2);

                        // GetAngleDegrees works with Y pointing down. The angle is negated in the
                        // Cos and Sin calls below, so stepping along it from the lower-left MCS
                        // centre moves up and to the right on screen, toward main.
                        float angle = this.ToRadians((float)GetAngleDegrees(
                            cornerCenter,
                            mainCenter));

                        double distance = Point.Subtract(
                            mainCenter,
                            cornerCenter).Length;

                        double cornerGap = mcsSize / 2 + spacing;
                        double mainGap = mainSize / 2 + spacing;
                        // Distance between the centres minus both (radius + spacing) allowances.
                        // This is the free run that the SNR and link gauges are sized to fit.
                        double freeLength = distance - cornerGap - mainGap;

                        // Start of the free run, one corner radius plus one spacing out from the
                        // MCS centre along the line. The end point lies freeLength further on. The
                        // float casts round each coordinate to single precision.
                        double gapStartX = (float)(cornerCenter.X +
                            Math.Cos(-angle) * cornerGap);
                        double gapStartY = (float)(cornerCenter.Y +
                            Math.Sin(-angle) * cornerGap);
                        double gapEndX = (float)
                            (gapStartX + Math.Cos(-angle) * freeLength);
                        double gapEndY = (float)
                            (gapStartY + Math.Sin(-angle) * freeLength);

                        // Length of the vector from start to end, which is the magnitude of
                        // freeLength. SNR becomes a square of this size, centred on the midpoint
                        // of the run.
                        double gapLength = Point.Subtract(
                            new Point(gapEndX, gapEndY),
                            new Point(gapStartX, gapStartY)).Length;

                        double gapCenterX = (float)
                            (gapStartX + Math.Cos(-angle) * gapLength / 2);
                        double gapCenterY = (float)
                            (gapStartY + Math.Sin(-angle) * gapLength / 2);

                        snrSize = gapLength;
                        snrTop = gapCenterY - snrSize / 2;
                        snrLeft = gapCenterX - snrSize / 2;

                        // Link quality mirrors SNR about the vertical centre line. Its right edge
                        // is as far from the control's right side as SNR's left edge is from the
                        // left side, matching the mirrored MCS and load corners.
                        linkSize = gapLength;
                        linkTop = snrTop;
                        linkLeft = this.RenderSize.Width -
                            snrLeft - linkSize;
                    }
                    else
                    {
                        // The side layout stacks two gauges of sideSize on each side of main. This
                        // checks whether main, both columns, two spacings and the margins together
                        // overflow the width.
                        bool tooNarrow = this.RenderSize.Width <
                            mainSize + sideSize * 2 + spacing * 2 +
                            this.marginLeft + this.marginRight;

                        if (tooNarrow)
                        {
                            // Main shrinks to the width the two columns leave and is centred
                            // vertically. Example: 1000 by 500 needs 493 + 483 + 20 + 20 = 1016 >
                            // 1000, so main becomes 1000 - 483 - 20 - 20 = 477.
                            mainSize = this.RenderSize.Width -
                                sideSize * 2 - spacing * 2 -
                                this.marginLeft - this.marginRight;
                            mainTop = this.RenderSize.Height / 2 - mainSize / 2;
                            mainLeft = this.RenderSize.Width / 2 - mainSize / 2;

                            // If the shrunken main is still at least as large as a side gauge, the
                            // four side gauges go into the corners and main grows into the room
                            // between them. Otherwise all five gauges fall back to one common
                            // size.
                            bool mainIsLarger = mainSize >= sideSize;

                            if (mainIsLarger)
                            {
                                // SNR goes top-left, link quality top-right, load bottom-right and
                                // MCS bottom-left, each one spacing from main's edge.
                                snrSize = sideSize;
                                snrTop = this.marginTop;
                                snrLeft = mainLeft - snrSize - spacing;

                                linkSize = sideSize;
                                linkTop = this.marginTop;
                                linkLeft = mainLeft + mainSize + spacing;

                                loadSize = sideSize;
                                loadTop = this.RenderSize.Height -
                                    this.marginBottom - loadSize;
                                loadLeft = mainLeft + mainSize + spacing;

                                mcsSize = sideSize;
                                mcsTop = this.RenderSize.Height -
                                    this.marginBottom - mcsSize;
                                mcsLeft = mainLeft - mcsSize - spacing;

                                // Repeats the corner-to-main gap measurement from the corner
                                // layout, but here the result enlarges main instead of placing
                                // gauges.
                                Point mainCenter = new Point(
                                    mainLeft + mainSize / 2,
                                    mainTop + mainSize / 2);
                                Point cornerCenter = new Point(
                                    mcsLeft + mcsSize / 2,
                                    mcsTop + mcsSize / 2);

                                float angle = this.ToRadians((float)GetAngleDegrees(
                                    cornerCenter,
                                    mainCenter));

                                double distance = Point.Subtract(
                                    mainCenter,
                                    cornerCenter).Length;

                                double cornerGap = mcsSize / 2 + spacing;
                                double mainGap = mainSize / 2 + spacing;
                                double freeLength = distance - cornerGap - mainGap;

                                double gapStartX = (float)(cornerCenter.X +
                                    Math.Cos(-angle) * cornerGap);
                                double gapStartY = (float)(cornerCenter.Y +
                                    Math.Sin(-angle) * cornerGap);
                                double gapEndX = (float)
                                    (gapStartX + Math.Cos(-angle) * freeLength);
                                double gapEndY = (float)
                                    (gapStartY + Math.Sin(-angle) * freeLength);

                                // Growth is the length of the free run minus two spacings. Main
                                // grows by that amount and is re-centred in both directions. When
                                // the run is shorter than 20, growth is negative and main shrinks.
                                double growth = Point.Subtract(
                                    new Point(gapEndX, gapEndY),
                                    new Point(gapStartX, gapStartY)).Length -
                                    spacing * 2;

                                mainSize += growth;
                                mainTop = this.RenderSize.Height / 2 - mainSize / 2;
                                mainLeft = this.RenderSize.Width / 2 - mainSize / 2;
                            }
                            else
                            {
                                // Used when main would be smaller than a side gauge. Main becomes
                                // one third of the width less both margins and two spacings, and
                                // every side gauge takes the same size.
                                mainSize = this.RenderSize.Width / 3 -
                                    this.marginLeft - this.marginRight - (spacing * 2);
                                mainTop = this.RenderSize.Height / 2 - mainSize / 2;
                                mainLeft = this.RenderSize.Width / 2 - mainSize / 2;

                                sideSize = mainSize;

                                snrSize = sideSize;
                                snrTop = this.marginTop;
                                snrLeft = mainLeft - snrSize - spacing;

                                linkSize = sideSize;
                                linkTop = this.marginTop;
                                linkLeft = mainLeft + mainSize + spacing;

                                loadSize = sideSize;
                                loadTop = this.RenderSize.Height -
                                    this.marginBottom - loadSize;
                                loadLeft = mainLeft + mainSize + spacing;

                                mcsSize = sideSize;
                                mcsTop = this.RenderSize.Height -
                                    this.marginBottom - mcsSize;
                                mcsLeft = mainLeft - mcsSize - spacing;
                            }
                        }
                        else
                        {
                            // When the width is sufficient, main keeps its height-limited size at
                            // the top margin. SNR and link quality align with main's top, while
                            // load and MCS align with the bottom edge.
                            snrSize = sideSize;
                            snrTop = mainTop;
                            snrLeft = mainLeft - snrSize - spacing;

                            linkSize = sideSize;
                            linkTop = mainTop;
                            linkLeft = mainLeft + mainSize + spacing;

                            loadSize = sideSize;
                            loadTop = this.RenderSize.Height -
                                this.marginBottom - loadSize;
                            loadLeft = mainLeft + mainSize + spacing;

                            mcsSize = sideSize;
                            mcsTop = this.RenderSize.Height -
                                this.marginBottom - mcsSize;
                            mcsLeft = mainLeft - mcsSize - spacing;
                        }
                    }
                }

                // Checked again before drawing. Each gauge call below reads Network several times
                // and fetches the runtime context again for every read.
                bool hasNetwork = WinFiApp.GetRuntimeContext().Network != null;

                if (hasNetwork)
                {
                    // A gauge is active only when the network's Seen value equals the string for
                    // SeenStateKey. Inactive gauges keep the UnreachableFontBrush accent and skip
                    // threshold colouring. The RSSI gauge uses a -100 to 0 scale with labels every
                    // 10, and every gauge gets a start angle of 200 and a sweep of 320 degrees.
                    this.DrawGauge(
                        drawingContext,
                        WinFiApp.GetRuntimeContext()
                            .Network.Seen == ResourceStrings.GetString(SeenStateKey),
                        -100,
                        0,
                        10,
                        WinFiApp.GetRuntimeContext().Network.RSSI,
                        WinFiApp.GetRuntimeContext().Network.MaxRSSI,
                        WinFiApp.GetRuntimeContext().Network.MinRSSI,
                        WinFiApp.GetRuntimeContext().Network.AvgRSSI,
                        mainLeft,
                        mainTop,
                        mainSize,
                        200,
                        320,
                        ResourceStrings.GetString(RssiTitleKey),
                        ResourceStrings.GetString(RssiUnitKey));

                    this.DrawGauge(
                        drawingContext,
                        WinFiApp.GetRuntimeContext()
                            .Network.Seen == ResourceStrings.GetString(SeenStateKey),
                        0,
                        100,
                        10,
                        WinFiApp.GetRuntimeContext().Network.SNR,
                        WinFiApp.GetRuntimeContext().Network.MaxSNR,
                        WinFiApp.GetRuntimeContext().Network.MinSNR,
                        WinFiApp.GetRuntimeContext().Network.AvgSNR,
                        snrLeft,
                        snrTop,
                        snrSize,
                        200,
                        320,
                        ResourceStrings.GetString(SnrTitleKey),
                        ResourceStrings.GetString(SnrUnitKey));

                    this.DrawGauge(
                        drawingContext,
                        WinFiApp.GetRuntimeContext()
                            .Network.Seen == ResourceStrings.GetString(SeenStateKey),
                        0,
                        100,
                        10,
                        WinFiApp.GetRuntimeContext().Network.LinkQuality,
                        WinFiApp.GetRuntimeContext().Network.MaxLinkQuality,
                        WinFiApp.GetRuntimeContext().Network.MinLinkQuality,
                        WinFiApp.GetRuntimeContext().Network.AvgLinkQuality,
                        linkLeft,
                        linkTop,
                        linkSize,
                        200,
                        320,
                        ResourceStrings.GetString(LinkTitleKey),
                        ResourceStrings.GetString(LinkUnitKey));

                    // The load gauge is active only when BSSLoad is zero and the Seen check also
                    // passes. All four utilisation values go through ClampToZero, so negative
                    // values are shown as 0.
                    this.DrawGauge(
                        drawingContext,
                        WinFiApp.GetRuntimeContext()
                            .Network.BSSLoad == 0 && WinFiApp.GetRuntimeContext()
                                .Network.Seen == ResourceStrings.GetString(SeenStateKey),
                        0,
                        100,
                        10,
                        this.ClampToZero(WinFiApp.GetRuntimeContext()
                            .Network.ChannelUtilization),
                        this.ClampToZero(WinFiApp.GetRuntimeContext()
                            .Network.MaxChannelUtilization),
                        this.ClampToZero(WinFiApp.GetRuntimeContext()
                            .Network.MinChannelUtilization),
                        this.ClampToZero(WinFiApp.GetRuntimeContext()
                            .Network.AvgChannelUtilization),
                        loadLeft,
                        loadTop,
                        loadSize,
                        200,
                        320,
                        ResourceStrings.GetString(LoadTitleKey),
                        ResourceStrings.GetString(LinkUnitKey));

                    // The MCS gauge has no fixed range. Its maximum is the first bucket at or
                    // above the highest MCS value, with ten label steps. For example, 866 falls
                    // into the 1000 bucket, so its labels read 0, 100, 200 and so on up to 1000.
                    double minMcs = WinFiApp.GetRuntimeContext().Network.MinMCSValue;

                    double maxMcs = WinFiApp.GetRuntimeContext().Network.MaxMCSValue;
                    // Above 100000 no branch matches and both values stay 0, so DrawGauge's tick
                    // loop runs only for step 0.
                    double scaleMaximum = 0;
                    double scaleSteps = 0;

                    if (maxMcs <= 500)
                    {
                        scaleMaximum = 500;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 500 && maxMcs <= 1000)
                    {
                        scaleMaximum = 1000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 1000 && maxMcs <= 2000)
                    {
                        scaleMaximum = 2000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 2000 && maxMcs <= 3000)
                    {
                        scaleMaximum = 3000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 3000 && maxMcs <= 4000)
                    {
                        scaleMaximum = 4000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 4000 && maxMcs <= 5000)
                    {
                        scaleMaximum = 5000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 5000 && maxMcs <= 6000)
                    {
                        scaleMaximum = 6000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 6000 && maxMcs <= 7000)
                    {
                        scaleMaximum = 7000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 7000 && maxMcs <= 8000)
                    {
                        scaleMaximum = 8000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 8000 && maxMcs <= 9000)
                    {
                        scaleMaximum = 9000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 9000 && maxMcs <= 10000)
                    {
                        scaleMaximum = 10000;
                        scaleSteps = 10;
                    }
                    else if (maxMcs > 10000 && maxMcs <= 100000)
                    {
                        scaleMaximum = 100000;
                        scaleSteps = 10;
                    }

                    // The argument order is current, peak, low, average. The MCS gauge passes
                    // maxMcs as both current and peak, minMcs as low, and 0 as an average that
                    // DrawGauge never shows for this gauge.
                    this.DrawGauge(
                        drawingContext,
                        WinFiApp.GetRuntimeContext()
                            .Network.Seen == ResourceStrings.GetString(SeenStateKey),
                        0,
                        scaleMaximum,
                        scaleSteps,
                        maxMcs,
                        maxMcs,
                        minMcs,
                        0,
                        mcsLeft,
                        mcsTop,
                        mcsSize,
                        200,
                        320,
                        ResourceStrings.GetString(McsTitleKey),
                        ResourceStrings.GetString(McsUnitKey));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders a single gauge with its scale, threshold markers and values.
        /// </summary>
        private void DrawGauge(
            DrawingContext drawingContext,
            bool isActive,
            double minimum,
            double maximum,
            double steps,
            double current,
            double peak,
            double low,
            double average,
            double left,
            double top,
            double size,
            float startAngle,
            float sweepAngle,
            string title,
            string unit)
        {
            try
            {
                // Threshold colouring is on when the dashboard colour setting equals 1. It then
                // replaces the fixed accent colour for the peak and value arcs of active gauges
                // other than MCS.
                bool useThresholdColors =
                    WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.Colors == 1;

                // Inactive gauges keep this brush. Active gauges pick a per-metric brush by
                // comparing the title with the resource strings, and a title that matches none of
                // them also keeps this one.
                SolidColorBrush accentBrush = WinFiApp.UnreachableFontBrush;

                if (isActive)
                {
                    if (title == ResourceStrings.GetString(RssiTitleKey)) { accentBrush = WinFiApp.RssiBrush; }
                    else if (title == ResourceStrings.GetString(SnrTitleKey)) { accentBrush = WinFiApp.SnrBrush; }
                    else if (title == ResourceStrings.GetString(LinkTitleKey)) { accentBrush = WinFiApp.SignalQualityBrush; }
                    else if (title == ResourceStrings.GetString(LoadTitleKey)) { accentBrush = WinFiApp.ChannelUtilizationBrush; }
                    else if (title == ResourceStrings.GetString(McsTitleKey)) { accentBrush = Brushes.SteelBlue; }
                }

                // MCS is told apart from the other gauges only by its title. That single check
                // switches the scale, tick spacing, label text and inset, threshold markers and
                // the readouts shown.
                bool isMcsGauge = title == ResourceStrings.GetString(McsTitleKey);

                // Degrees of sweep per unit. This is 320 / 100 = 3.2 for the percentage-style
                // gauges and 320 / maximum for MCS, for example 0.32 when maximum is 1000.
                float scale = sweepAngle / 100f;

                if (isMcsGauge)
                {
                    scale = sweepAngle / (float)maximum;
                }

                // Arc angles are measured clockwise from twelve o'clock and used as x = sin, y =
                // -cos. The start at 200 degrees lands just left of six o'clock and the end at 520
                // (that is, 160) just right of it, leaving a 40-degree opening at the bottom.
                float startRadians = this.ToRadians(startAngle);
                float endRadians = this.ToRadians(startAngle + sweepAngle);

                // Negative readings are mapped into 0..100 as 100 - |value|. An RSSI of -65
                // becomes 35 and is drawn 35 × 3.2 = 112 degrees past the start. Non-negative
                // values are used unchanged.
                double currentPercent = current < 0 ? 100 - Math.Abs(current) : current;
                double peakPercent = peak < 0 ? 100 - Math.Abs(peak) : peak;

                float currentRadians = this.ToRadians((float)(currentPercent * scale + startAngle));
                float peakRadians = this.ToRadians((float)(peakPercent * scale + startAngle));
                // Filled arcs begin 0.2 units past the start angle. The two tick angles include
                // the -90 offset of the cos/sin convention used in the tick loop, so they can be
                // compared directly with tick angles there.
                float baseRadians = this.ToRadians((float)(0.2 * scale + startAngle));
                float peakTickRadians = this.ToRadians((float)(peakPercent * scale + startAngle - 90));
                float baseTickRadians = this.ToRadians((float)(0.2 * scale + startAngle - 90));

                double centerX = left + size / 2;
                double centerY = top + size / 2;

                // Stroke width, band width and tick font size grow linearly with size. For a
                // 300-unit gauge, lineWidth is 1.67, bandWidth 23.3 and the tick font 16.3.
                double lineWidth = 1.0 + (size * (4.0 / 1800));
                double bandWidth = 15.0 + (size * (50.0 / 1800));
                double tickFontSize = 8.0 + (size * (50.0 / 1800));
                // MCS labels can have more digits, so they are pulled a little further inward.
                double labelInset = isMcsGauge ? tickFontSize * 1.2 : tickFontSize;

                // The three radii describe the band's outer edge, inner edge and centre line. With
                // the offsets used in the drawing calls, all arcs share the centre (left + size /
                // 2, top + size / 2). For example, bandRadius + bandOffset = (size - lineWidth) /
                // 2 - bandWidth / 2 + (bandWidth + lineWidth) / 2 = size / 2.
                double outerRadius = (size - lineWidth) / 2;
                double innerRadius = (size - lineWidth) / 2 - bandWidth;
                double bandRadius = (size - lineWidth) / 2 - bandWidth / 2;
                double bandOffset = (bandWidth + lineWidth) / 2;

                // Background track: the full 320-degree arc along the band's centre line, stroked
                // as wide as the band plus one line so that it covers the band.
                this.DrawArc(
                    drawingContext,
                    WinFiApp.ForegroundBrush,
                    bandWidth + lineWidth,
                    (float)(left + bandRadius + Math.Sin(startRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(startRadians) * bandRadius) + bandOffset,
                    (float)(left + bandRadius + Math.Sin(endRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(endRadians) * bandRadius) + bandOffset,
                    bandRadius,
                    sweepAngle);

                // A new brush is built from the accent colour, so setting its opacity below leaves
                // the shared WinFiApp brush unchanged.
                SolidColorBrush peakBrush = new SolidColorBrush(accentBrush.Color);

                if (useThresholdColors & isActive && !isMcsGauge)
                {
                    peakBrush = this.GetThresholdBrush(title, peakPercent);
                }

                peakBrush.Opacity = 0.35;

                // The peak arc is drawn first and the current arc over it, both starting at the
                // base angle. The narrower stroke (band width minus four line widths) leaves a
                // margin inside the track. The sweep passed is the value's own angle, so DrawArc
                // switches to the large arc once it reaches 180 degrees.
                this.DrawArc(
                    drawingContext,
                    peakBrush,
                    bandWidth - lineWidth * 4,
                    (float)(left + bandRadius + Math.Sin(baseRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(baseRadians) * bandRadius) + bandOffset,
                    (float)(left + bandRadius + Math.Sin(peakRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(peakRadians) * bandRadius) + bandOffset,
                    bandRadius,
                    peakPercent * scale);

                SolidColorBrush valueBrush = new SolidColorBrush(accentBrush.Color);

                if (useThresholdColors & isActive && !isMcsGauge)
                {
                    valueBrush = this.GetThresholdBrush(title, currentPercent);
                }

                this.DrawArc(
                    drawingContext,
                    valueBrush,
                    bandWidth - lineWidth * 4,
                    (float)(left + bandRadius + Math.Sin(baseRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(baseRadians) * bandRadius) + bandOffset,
                    (float)(left + bandRadius + Math.Sin(currentRadians) * bandRadius) + bandOffset,
                    (float)(top + bandRadius - Math.Cos(currentRadians) * bandRadius) + bandOffset,
                    bandRadius,
                    currentPercent * scale);

                // End points of the outer outline at the start and end angles. Together with the
                // inner outline below and the two straight lines that join them, they close the
                // band into an outlined shape in the value colour.
                double outerStartX = (float)
                    (left + outerRadius +
                    Math.Sin(startRadians) * outerRadius) + lineWidth / 2;

                double outerStartY = (float)
                    (top + outerRadius -
                    Math.Cos(startRadians) * outerRadius) + lineWidth / 2;

                double outerEndX = (float)
                    (left + outerRadius +
                    Math.Sin(endRadians) * outerRadius) + lineWidth / 2;

                double outerEndY = (float)
                    (top + outerRadius -
                    Math.Cos(endRadians) * outerRadius) + lineWidth / 2;

                this.DrawArc(
                    drawingContext,
                    valueBrush,
                    lineWidth,
                    outerStartX,
                    outerStartY,
                    outerEndX,
                    outerEndY,
                    outerRadius,
                    sweepAngle);

                double innerStartX = (float)
                    (left + bandWidth + innerRadius +
                    Math.Sin(startRadians) * innerRadius) + lineWidth / 2;

                double innerStartY = (float)
                    (top + bandWidth + innerRadius -
                    Math.Cos(startRadians) * innerRadius) + lineWidth / 2;

                double innerEndX = (float)
                    (left + bandWidth + innerRadius +
                    Math.Sin(endRadians) * innerRadius) + lineWidth / 2;

                double innerEndY = (float)
                    (top + bandWidth + innerRadius -
                    Math.Cos(endRadians) * innerRadius) + lineWidth / 2;

                this.DrawArc(
                    drawingContext,
                    valueBrush,
                    lineWidth,
                    innerStartX,
                    innerStartY,
                    innerEndX,
                    innerEndY,
                    innerRadius,
                    sweepAngle);

                // These joining lines at both ends of the dial take the place of the tick marks at
                // steps 0 and 10.
                drawingContext.DrawLine(
                    new Pen(valueBrush, lineWidth),
                    new Point(outerStartX, outerStartY),
                    new Point(innerStartX, innerStartY));

                drawingContext.DrawLine(
                    new Pen(valueBrush, lineWidth),
                    new Point(outerEndX, outerEndY),
                    new Point(innerEndX, innerEndY));

                // Dimmed copy of the value colour, used for ticks outside the filled range.
                SolidColorBrush dimBrush = new SolidColorBrush(valueBrush.Color);
                dimBrush.Opacity = 0.35;

                // The culture name and font family come from the string table. If the culture name
                // is not recognised, GetCultureInfo throws, and the catch at the end abandons the
                // rest of this gauge.
                CultureInfo culture = CultureInfo.GetCultureInfo(ResourceStrings.GetString(CultureKey));
                Typeface typeface = new Typeface(ResourceStrings.GetString(FontFamilyKey));

                // steps is 10 for every gauge drawn here, so the loop runs 11 times. Non-MCS ticks
                // are 10 units, or 32 degrees, apart. MCS ticks are maximum / 10 units apart,
                // which with a scale of 320 / maximum also comes to 32 degrees.
                for (int step = 0; step <= steps; step++)
                {
                    float tickRadians = this.ToRadians(step * 10 * scale + startAngle - 90f);

                    if (isMcsGauge)
                    {
                        tickRadians = this.ToRadians(
                            (float)(step * (maximum / 10.0) * scale + startAngle - 90.0));
                    }

                    bool isInnerTick = step != 0 && step != 10;

                    if (isInnerTick)
                    {
                        double tickStartX = (float)(centerX +
                            (innerRadius + lineWidth) * Math.Cos(tickRadians));
                        double tickStartY = (float)(centerY +
                            (innerRadius + lineWidth) * Math.Sin(tickRadians));
                        double tickEndX = (float)(centerX +
                            (innerRadius - lineWidth + bandWidth) * Math.Cos(tickRadians));
                        double tickEndY = (float)(centerY +
                            (innerRadius - lineWidth + bandWidth) * Math.Sin(tickRadians));

                        // A tick is dimmed when it lies before the base of the fill or beyond the
                        // peak angle. The bright ticks therefore mark the range the peak arc
                        // covers.
                        drawingContext.DrawLine(
                            new Pen(
                                tickRadians < baseTickRadians ||
                                tickRadians > peakTickRadians ?
                                dimBrush :
                                WinFiApp.ForegroundBrush,
                                lineWidth),
                            new Point(tickStartX, tickStartY),
                            new Point(tickEndX, tickEndY));
                    }

                    // Labels sit just inside the inner edge of the band, pulled inward by
                    // labelInset.
                    double labelX = (float)(centerX +
                        (innerRadius - lineWidth / 2 - labelInset) * Math.Cos(tickRadians));
                    double labelY = (float)(centerY +
                        (innerRadius - lineWidth / 2 - labelInset) * Math.Sin(tickRadians));

                    // For non-MCS gauges, steps is also the label increment: RSSI labels run -100,
                    // -90 and so on up to 0, and the 0..100 gauges run 0, 10 and so on up to 100.
                    // MCS labels divide the maximum into steps equal parts.
                    string labelText = (isMcsGauge ?
                        minimum + step * (maximum / steps) :
                        minimum + step * steps).ToString();

                    FormattedText tickText = CreateText(
                        labelText,
                        culture,
                        typeface,
                        tickFontSize,
                        WinFiApp.BorderBrush,
                        FontWeights.Thin);

                    drawingContext.DrawText(
                        tickText,
                        new Point(
                            labelX - (tickText.Width / 2),
                            labelY - (tickText.Height / 2)));
                }

                // Threshold markers: for each of three threshold start values, two dots are drawn,
                // one at the inner edge and one at the outer edge of the band. The threshold entry
                // comes from the current display mode's profile, indexed 0 to 3 in the same order
                // GetThresholdBrush uses.
                if (!isMcsGauge)
                {
                    int thresholdIndex = 0;
                    double markerRadius = 5.0;

                    if (title == ResourceStrings.GetString(RssiTitleKey)) { thresholdIndex = 0; }
                    else if (title == ResourceStrings.GetString(SnrTitleKey)) { thresholdIndex = 1; }
                    else if (title == ResourceStrings.GetString(LinkTitleKey)) { thresholdIndex = 2; }
                    else if (title == ResourceStrings.GetString(LoadTitleKey)) { thresholdIndex = 3; }

                    var threshold = WinFiApp.GetSettingsHost().GetViewProfiles()
                        .Profiles[WinFiApp.GetDisplayMode()]
                        .Filter
                        .Thresholds[thresholdIndex];

                    double[] markers =
                    {
                        threshold.Poor_Start,
                        threshold.Weak_Start,
                        threshold.Good_Start
                    };

                    foreach (double marker in markers)
                    {
                        // For RSSI the marker becomes 100 - marker, matching the 100 - |value|
                        // mapping used for the readings. A marker of 80 then lands at 20 × 3.2 +
                        // 200 - 90 = 174 degrees in the tick convention.
                        float markerRadians = this.ToRadians((float)(
                            ((thresholdIndex != 0 ? marker : 100.0 - marker) *
                            scale) + startAngle - 90.0));

                        double markerInnerX = (float)(centerX + innerRadius * Math.Cos(markerRadians));
                        double markerInnerY = (float)(centerY + innerRadius * Math.Sin(markerRadians));
                        double markerOuterX = (float)(centerX + (innerRadius + bandWidth) * Math.Cos(markerRadians));
                        double markerOuterY = (float)(centerY + (innerRadius + bandWidth) * Math.Sin(markerRadians));

                        drawingContext.DrawEllipse(
                            WinFiApp.BorderBrush,
                            null,
                            new Point(markerInnerX, markerInnerY),
                            markerRadius,
                            markerRadius);

                        drawingContext.DrawEllipse(
                            WinFiApp.BorderBrush,
                            null,
                            new Point(markerOuterX, markerOuterY),
                            markerRadius,
                            markerRadius);
                    }
                }

                // The title sits in the bottom opening, centred horizontally and placed vertically
                // midway between the inner and outer start points of the band.
                double titleFontSize = 12.0 + (size * (48.0 / 1800));

                FormattedText titleText = CreateText(
                    title,
                    culture,
                    typeface,
                    titleFontSize,
                    WinFiApp.BorderBrush,
                    FontWeights.SemiBold);

                drawingContext.DrawText(
                    titleText,
                    new Point(
                        centerX - (titleText.Width / 2),
                        innerStartY +
                        (outerStartY - innerStartY) / 2 -
                            (titleText.Height / 2) +
                            (titleText.Height / 10)));

                // Below 275 units, only the current value and its unit are drawn in the centre.
                // Larger gauges show current above, min on the left, max on the right and average
                // below, each offset from the centre by innerRadius / 2.5.
                bool isCompact = size < 275.0;

                if (isCompact)
                {
                    double valueFontSize = 24.0 + (size * (48.0 / 1800));
                    double unitFontSize = 14.0 + (size * (32.0 / 1800));

                    FormattedText valueText = CreateText(
                        current.ToString(),
                        culture,
                        typeface,
                        valueFontSize,
                        WinFiApp.SurfaceBrush,
                        FontWeights.SemiBold);

                    FormattedText unitText = CreateText(
                        unit,
                        culture,
                        typeface,
                        unitFontSize,
                        WinFiApp.BorderBrush,
                        FontWeights.Thin);
                    unitText.SetFontStyle(FontStyles.Italic);

                    // Raised by its own height and lowered by a quarter of the font size, the
                    // value sits just above the unit, whose top is at centerY.
                    drawingContext.DrawText(
                        valueText,
                        new Point(
                            centerX - (valueText.Width / 2),
                            centerY - valueText.Height + (valueFontSize / 4)));

                    drawingContext.DrawText(
                        unitText,
                        new Point(
                            centerX - (unitText.Width / 2),
                            centerY));
                }
                else
                {
                    double offsetDivisor = 2.5;
                    double valueFontSize = 20.0 + (size * (60.0 / 1800));
                    double labelFontSize = 10.0 + (size * (32.0 / 1800));

                    // At this size the MCS gauge shows only min and max. Its current value equals
                    // the peak that RenderGauges passes in.
                    if (!isMcsGauge)
                    {
                        FormattedText currentText = CreateText(
                            current.ToString(),
                            culture,
                            typeface,
                            valueFontSize,
                            WinFiApp.SurfaceBrush,
                            FontWeights.SemiBold);

                        FormattedText unitText = CreateText(
                            unit,
                            culture,
                            typeface,
                            labelFontSize,
                            WinFiApp.BorderBrush,
                            FontWeights.Thin);
                        unitText.SetFontStyle(FontStyles.Italic);

                        drawingContext.DrawText(
                            currentText,
                            new Point(
                                centerX - (currentText.Width / 2),
                                centerY - innerRadius / offsetDivisor -
                                    currentText.Height + (valueFontSize / 4)));

                        drawingContext.DrawText(
                            unitText,
                            new Point(
                                centerX - (unitText.Width / 2),
                                centerY - innerRadius / offsetDivisor));
                    }

                    FormattedText lowText = CreateText(
                        low.ToString(),
                        culture,
                        typeface,
                        valueFontSize,
                        WinFiApp.SurfaceBrush,
                        FontWeights.SemiBold);

                    FormattedText lowLabel = CreateText(
                        ResourceStrings.GetString(MinLabelKey),
                        culture,
                        typeface,
                        labelFontSize,
                        WinFiApp.BorderBrush,
                        FontWeights.Thin);
                    lowLabel.SetFontStyle(FontStyles.Italic);

                    drawingContext.DrawText(
                        lowText,
                        new Point(
                            centerX - innerRadius / offsetDivisor - (lowText.Width / 2),
                            centerY - lowText.Height + (valueFontSize / 4)));

                    drawingContext.DrawText(
                        lowLabel,
                        new Point(
                            centerX - innerRadius / offsetDivisor - (lowLabel.Width / 2),
                            centerY));

                    FormattedText peakText = CreateText(
                        peak.ToString(),
                        culture,
                        typeface,
                        valueFontSize,
                        WinFiApp.SurfaceBrush,
                        FontWeights.SemiBold);

                    FormattedText peakLabel = CreateText(
                        ResourceStrings.GetString(MaxLabelKey),
                        culture,
                        typeface,
                        labelFontSize,
                        WinFiApp.BorderBrush,
                        FontWeights.Thin);
                    peakLabel.SetFontStyle(FontStyles.Italic);

                    drawingContext.DrawText(
                        peakText,
                        new Point(
                            centerX + innerRadius / offsetDivisor - (peakText.Width / 2),
                            centerY - peakText.Height + (valueFontSize / 4)));

                    drawingContext.DrawText(
                        peakLabel,
                        new Point(
                            centerX + innerRadius / offsetDivisor - (peakLabel.Width / 2),
                            centerY));

                    if (!isMcsGauge)
                    {
                        FormattedText averageText = CreateText(
                            average.ToString(),
                            culture,
                            typeface,
                            valueFontSize,
                            WinFiApp.SurfaceBrush,
                            FontWeights.SemiBold);

                        FormattedText averageLabel = CreateText(
                            ResourceStrings.GetString(AvgLabelKey),
                            culture,
                            typeface,
                            labelFontSize,
                            WinFiApp.BorderBrush,
                            FontWeights.Thin);
                        averageLabel.SetFontStyle(FontStyles.Italic);

                        drawingContext.DrawText(
                            averageText,
                            new Point(
                                centerX - (averageText.Width / 2),
                                centerY + innerRadius / offsetDivisor -
                                    averageText.Height + (valueFontSize / 4)));

                        drawingContext.DrawText(
                            averageLabel,
                            new Point(
                                centerX - (averageLabel.Width / 2),
                                centerY + innerRadius / offsetDivisor));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds left-to-right FormattedText in a single size and brush, then applies the given
        /// weight to the whole string.
        /// </summary>
        private static FormattedText CreateText(
            string text,
            CultureInfo culture,
            Typeface typeface,
            double fontSize,
            Brush brush,
            FontWeight weight)
        {
            FormattedText formattedText = new FormattedText(
                text,
                culture,
                FlowDirection.LeftToRight,
                typeface,
                fontSize,
                brush);

            formattedText.SetFontWeight(weight);

            return formattedText;
        }

        /// <summary>
        /// Strokes an open arc from the start point to the end point with the given radius, always
        /// clockwise. A pair of end points and a radius allow two possible arcs, and IsLargeArc
        /// picks the longer one when the intended sweep is 180 degrees or more. That is true for
        /// the 320-degree track and false for a 112-degree value arc. Any exception is swallowed,
        /// leaving the arc undrawn.
        /// </summary>
        private void DrawArc(
            DrawingContext drawingContext,
            SolidColorBrush brush,
            double width,
            double startX,
            double startY,
            double endX,
            double endY,
            double radius,
            double sweepAngle)
        {
            try
            {
                PathFigure figure = new PathFigure
                {
                    StartPoint =
                        new Point(startX, startY),

                    IsClosed =
                                false
                };

                // Equal X and Y radii make the segment part of a circle.
                ArcSegment arc = new ArcSegment
                {
                    Size =
                        new Size(radius, radius),

                    Point =
                        new Point(endX, endY),

                    IsLargeArc =
                        sweepAngle >= 180.0,

                    SweepDirection =
                        SweepDirection.Clockwise
                };

                figure.Segments.Add(arc);

                PathGeometry geometry = new PathGeometry();

                geometry.Figures.Add(figure);

                // The fill is null, so only the stroke is drawn.
                drawingContext.DrawGeometry(
                        null,
                        new Pen(
                            brush,
                            width),
                            geometry);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Negative values become 0 and all others pass through unchanged. For example, -5 gives 0
        /// and 40 gives 40.
        /// </summary>
        public int ClampToZero(int value)
        {
            return value < 0 ? 0 : value;
        }

        /// <summary>
        /// Single-precision conversion. Callers pass angles above 360, up to 520, without
        /// normalising them, and the trigonometric functions accept these.
        /// </summary>
        public float ToRadians(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }

        public static Point ComputeLineSlope(Point point1, Point point2)
        {
            double run = point1.X - point1.Y;
            double rise = point2.X - point2.Y;

            double slope = rise / run;

            double intercept = point2.X +
                (slope * point1.X);

            Point result =
                new Point
                {
                    X = slope,
                    Y = intercept
                };

            return result;
        }

        /// <summary>
        /// Builds an angle from Atan2 of the absolute X and Y differences, which is 0 to 90
        /// degrees, then adds an offset chosen by where point2 lies relative to point1, with screen
        /// Y growing downward. The offset is 0 above-right, 90 above-left, 180 below-left and 270
        /// below-right. Example: from (60, 300) to (200, 160) both differences are 140, giving 45
        /// degrees with no offset.
        /// </summary>
        public static double GetAngleDegrees(Point point1, Point point2)
        {
            double deltaY = Math.Abs(point2.Y - point1.Y);
            double deltaX = Math.Abs(point2.X - point1.X);

            double angle = Math.Atan2(deltaY, deltaX) *
                180 / Math.PI;

            bool isBelow = point2.Y > point1.Y;

            if (isBelow)
            {
                bool isLeft = point2.X < point1.X;

                if (isLeft) { angle += 180; }
                else { angle += 270; }
            }
            else
            {
                bool isLeft = point2.X < point1.X;

                if (isLeft) { angle += 90; }
            }

            double degrees = angle;

            return degrees;
        }

        /// <summary>
        /// Maps a 0..100 reading to red, yellow or orange, green, or blue, using the display mode's
        /// threshold entry for this metric. Each call returns a new brush, so DrawGauge can change
        /// its opacity without affecting other gauges.
        /// </summary>
        private SolidColorBrush GetThresholdBrush(string title, double value)
        {
            SolidColorBrush colorBrush;

            int thresholdIndex = 0;

            if (title == ResourceStrings.GetString(RssiTitleKey))
            {
                thresholdIndex = 0;
            }
            else if (title == ResourceStrings.GetString(SnrTitleKey))
            {
                thresholdIndex = 1;
            }
            else if (title == ResourceStrings.GetString(LinkTitleKey))
            {
                thresholdIndex = 2;
            }
            else if (title == ResourceStrings.GetString(LoadTitleKey))
            {
                thresholdIndex = 3;
            }

            // The RSSI value arrives as 100 - |dBm|. Flipping it back gives the magnitude that is
            // compared with the RSSI thresholds; for example, 35 becomes 65 for a reading of -65.
            bool isRssi = title == ResourceStrings.GetString(RssiTitleKey);

            if (isRssi)
            {
                value = 100.0 - value;
            }

            var threshold = WinFiApp.GetSettingsHost()
                .GetViewProfiles()
                .Profiles[WinFiApp.GetDisplayMode()]
                .Filter
                .Thresholds[thresholdIndex];

            double goodStart = threshold.Good_Start;
            double goodEnd = threshold.Good_End;
            double weakStart = threshold.Weak_Start;
            double weakEnd = threshold.Weak_End;
            double poorStart = threshold.Poor_Start;

            colorBrush = new SolidColorBrush();

            // RSSI magnitude and channel load are compared upward: above poorStart is red, within
            // (weakStart, weakEnd] is the warning colour, within (goodStart, goodEnd] is green,
            // and otherwise blue. For instance, if Poor_Start were 80, an RSSI of -85 (value 85)
            // would be red.
            bool ascending = isRssi ||
                title == ResourceStrings.GetString(LoadTitleKey);

            if (ascending)
            {
                if (value > poorStart)
                {
                    colorBrush.Color = Colors.Red;
                }
                else if (value > weakStart && value <= weakEnd)
                {
                    // Theme 0 gets yellow for the middle band, and any other theme gets orange.
                    colorBrush.Color =
                        WinFiApp.GetSettingsHost()
                        .GetSettings().Visuals.Theme == 0 ?
                        Colors.Yellow :
                        Colors.Orange;
                }
                else if (value > goodStart && value <= goodEnd)
                {
                    colorBrush.Color = Colors.Green;
                }
                else
                {
                    colorBrush.Color = Colors.Blue;
                }
            }
            else
            {
                // SNR and link quality use mirrored tests: below poorStart is red, within
                // [weakEnd, weakStart) is the warning colour, and within [goodEnd, goodStart) is
                // green. A value that falls in none of these ranges is blue.
                if (value < poorStart)
                {
                    colorBrush.Color = Colors.Red;
                }
                else if (value < weakStart && value >= weakEnd)
                {
                    colorBrush.Color =
                        WinFiApp.GetSettingsHost()
                        .GetSettings().Visuals.Theme == 0 ?
                        Colors.Yellow :
                        Colors.Orange;
                }
                else if (value < goodStart && value >= goodEnd)
                {
                    colorBrush.Color = Colors.Green;
                }
                else
                {
                    colorBrush.Color = Colors.Blue;
                }
            }

            SolidColorBrush brush = colorBrush;

            return brush;
        }

        /// <summary>
        /// Target that OnResetRequested queues on the dispatcher. It forces invalidation whatever
        /// the readiness check says, and the flag also makes the next OnRender draw.
        /// </summary>
        private void ForceRedraw()
        {
            this.UpdateRedrawState(true);
        }
    }
}
