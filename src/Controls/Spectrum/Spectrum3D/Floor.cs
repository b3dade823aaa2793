/*
 * Builds a 3D spectrum floor for a Helix viewport: a grid of frequency bands, each with channel
 * marker lines and number labels, a raised label naming the band, and two narrow side strips whose
 * vertical gradient follows signal-quality levels. Layout comes from dependency properties and
 * from the state passed in by set_Privates. CreateGrid turns both into child visuals, mapping band
 * scale values through CalculateX and local floor coordinates through CreatePoint3D. Changes to
 * the size, placement and colour properties call UpdateModel, which clears every child and runs
 * CreateGrid again. set_Privates only stores state, so redraw must be called after it. Line
 * geometry is fed to LinesVisual3D as point pairs built by AddTube.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;
using Spectrum.Views;
using WinFi.Shared.Controls.Spectrum.Common;

namespace WinFi.Controls.Spectrum.Spectrum3D
{
    /// <summary>
    /// A ModelVisual3D that holds no geometry of its own and rebuilds all of its children from
    /// scratch on each redraw.
    /// </summary>
    public class Floor : ModelVisual3D
    {
        /// <summary>
        /// Depth below the plane for the side-strip quads, so the fill sits just under the lines
        /// drawn at Frame_Z and Z 0.
        /// </summary>
        private double Floor_Thickness = 0.0002;
        /// <summary>
        /// Width of each side strip outside the frame's left and right edges, in local floor units.
        /// </summary>
        private double Floor_XLineLength = 0.2;
        /// <summary>
        /// Height along Normal of the band-name posts and of their labels, above the bottom edge.
        /// </summary>
        private double Label_Z_Offset = 2.5;
        /// <summary>
        /// Upper end of the band scale that CalculateX maps onto the floor. With PpM = 10 / 500 =
        /// 0.02, the 0..500 scale spans 10 local units.
        /// </summary>
        private double Scale_MAX = 500;
        private double PpM = 0;

        /// <summary>
        /// Frame_Z lifts band lines slightly off the plane. The other four bounds are recomputed by
        /// every CreateGrid call from Width and Length.
        /// </summary>
        private double Frame_Z;
        private double Frame_Left;
        private double Frame_Top;
        private double Frame_Right;
        private double Frame_Bottom;

        /// <summary>
        /// Unit axes for local Y (length) and local X (width), refreshed in CreateGrid before any
        /// point is created.
        /// </summary>
        private Vector3D lengthDirectionNormalized;
        private Vector3D widthDirectionNormalized;

        /// <summary>
        /// Channel-number labels collected while the bands are drawn, then added to Children in one
        /// batch after all band lines.
        /// </summary>
        private List<BillboardTextVisual3D> texts = new List<BillboardTextVisual3D>();

        /// <summary>
        /// At construction no band flag is set yet, so the first CreateGrid draws only the side
        /// strips. Their gradient has no stops because signal_list is still null.
        /// </summary>
        public Floor()
        {
            AttachedProperties.SetName(this, "Floor");

            Frame_Z = 0.0001;

            // PpM stays fixed after this point. A change to Width moves the right end of the scale
            // but does not stretch it.
            PpM = 10 / Scale_MAX;

            CreateGrid();
        }

        /// <summary>
        /// Width, Length, Center, Normal, LengthDirection and the colour properties all call
        /// HandlePropertyChanged, so setting any of them rebuilds the whole floor.
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register(
            "Width", typeof(double), typeof(Floor), new PropertyMetadata(10.0, HandlePropertyChanged));

        public static readonly DependencyProperty LengthProperty = DependencyProperty.Register(
            "Length", typeof(double), typeof(Floor), new PropertyMetadata(10.0, HandlePropertyChanged));

        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
            "Center", typeof(Point3D), typeof(Floor), new UIPropertyMetadata(new Point3D(0, 0, 0), HandlePropertyChanged));

        public static readonly DependencyProperty NormalProperty = DependencyProperty.Register(
            "Normal", typeof(Vector3D), typeof(Floor), new UIPropertyMetadata(new Vector3D(0, 0, 1), HandlePropertyChanged));

        public static readonly DependencyProperty LengthDirectionProperty = DependencyProperty.Register(
            "LengthDirection", typeof(Vector3D), typeof(Floor), new UIPropertyMetadata(new Vector3D(1, 0, 0), HandlePropertyChanged));

        public static readonly DependencyProperty FrameLineColorProperty = DependencyProperty.Register(
            "FrameLineColor", typeof(Color), typeof(Floor), new UIPropertyMetadata(Color.FromRgb(140, 140, 140), HandlePropertyChanged));

        public static readonly DependencyProperty XLineColorProperty = DependencyProperty.Register(
            "XLineColor", typeof(Color), typeof(Floor), new UIPropertyMetadata(Color.FromRgb(100, 100, 100), HandlePropertyChanged));

        public static readonly DependencyProperty YLineColorProperty = DependencyProperty.Register(
            "YLineColor", typeof(Color), typeof(Floor), new UIPropertyMetadata(Color.FromRgb(100, 100, 100), HandlePropertyChanged));

        /// <summary>
        /// The three thickness properties have no change callback. A new value only shows after
        /// redraw or after a change to another property that rebuilds the floor.
        /// </summary>
        public static readonly DependencyProperty FrameLineThicknessProperty = DependencyProperty.Register(
            "FrameLineThickness", typeof(double), typeof(Floor), new UIPropertyMetadata(3.0));

        public static readonly DependencyProperty XLineThicknessProperty = DependencyProperty.Register(
            "XLineThickness", typeof(double), typeof(Floor), new UIPropertyMetadata(1.0));

        public static readonly DependencyProperty YLineThicknessProperty = DependencyProperty.Register(
            "YLineThickness", typeof(double), typeof(Floor), new UIPropertyMetadata(1.0));

        /// <summary>
        /// Band layouts with a null default and no change callback. CreateGrid reads a band's left,
        /// right, frequency range, channels and name only when that band's show flag is set, so the
        /// setup must be assigned before the flag is passed to set_Privates.
        /// </summary>
        public static readonly DependencyProperty Graph_ISMProperty = DependencyProperty.Register(
            "Graph_ISM", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_1Property = DependencyProperty.Register(
            "Graph_UNII_1", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_2Property = DependencyProperty.Register(
            "Graph_UNII_2", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_2ExtProperty = DependencyProperty.Register(
            "Graph_UNII_2Ext", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_3Property = DependencyProperty.Register(
            "Graph_UNII_3", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_5Property = DependencyProperty.Register(
            "Graph_UNII_5", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_6Property = DependencyProperty.Register(
            "Graph_UNII_6", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_7Property = DependencyProperty.Register(
            "Graph_UNII_7", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Graph_UNII_8Property = DependencyProperty.Register(
            "Graph_UNII_8", typeof(Graph_Setup), typeof(Floor), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ChannelNumberColorProperty = DependencyProperty.Register(
            "ChannelNumberColor", typeof(SolidColorBrush), typeof(Floor), new UIPropertyMetadata(new SolidColorBrush(Colors.White), HandlePropertyChanged));

        /// <summary>
        /// State supplied by set_Privates and read by CreateGrid, CreateGradientBrush, DrawYLines
        /// and GetLevelColor. y_Count sets both the number of grid rows and the number of gradient
        /// stops.
        /// </summary>
        Dictionary<string, int> networks_by_channel;
        List<int> signal_list;
        int signal_type;
        int y_Count = 16;
        Boolean show_UNII_1;
        Boolean show_UNII_2;
        Boolean show_UNII_2_Ext;
        Boolean show_UNII_3;
        Boolean show_UNII_5;
        Boolean show_UNII_6;
        Boolean show_UNII_7;
        Boolean show_UNII_8;
        Boolean showMainAPS2_4;
        Boolean showMainAPS5;
        Boolean showMainAPS6;
        /// <summary>
        /// Threshold copies for one signal type. old_Critical_Max holds the Excellent_Start value.
        /// </summary>
        int old_Critical_Max;
        int old_Good_End;
        int old_Good_Start;
        int old_Weak_Start;
        int old_Weak_End;
        int old_Poor_Start;
        /// <summary>
        /// Snapshots the thresholds for SignalType from the current display mode's view profile and
        /// stores the data and visibility flags. Nothing is redrawn here, so callers must call
        /// redraw afterwards. SignalType is used as the index into Thresholds, and each value is
        /// read before the fields are assigned.
        /// </summary>
        public void set_Privates(Dictionary<string, int> Graph_Network_Count, List<int> SignalList, int SignalType, int YCount,
            Boolean show_24, Boolean show_5, Boolean show_6,
            Boolean show_UNII_1, Boolean show_UNII_2, Boolean show_UNII_2_Ext, Boolean show_UNII_3, 
            Boolean show_UNII_5, Boolean show_UNII_6, Boolean show_UNII_7, Boolean show_UNII_8)
        {
            old_Critical_Max = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Excellent_Start;
            old_Good_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Good_Start;
            old_Good_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Good_End;
            old_Weak_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Weak_Start;
            old_Weak_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Weak_End;
            old_Poor_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[SignalType].Poor_Start;

            networks_by_channel = Graph_Network_Count;
            signal_list = SignalList;
            signal_type = SignalType;
            y_Count = YCount;
            showMainAPS2_4 = show_24;
            showMainAPS5 = show_5;
            showMainAPS6 = show_6;
            this.show_UNII_1 = show_UNII_1;
            this.show_UNII_2 = show_UNII_2;
            this.show_UNII_2_Ext = show_UNII_2_Ext;
            this.show_UNII_3 = show_UNII_3;
            this.show_UNII_5 = show_UNII_5;
            this.show_UNII_6 = show_UNII_6;
            this.show_UNII_7 = show_UNII_7;
            this.show_UNII_8 = show_UNII_8;
        }

        /// <summary>
        /// Rebuilds all geometry. Call order matters: frame bounds and unit axes are set first
        /// because every CreatePoint3D and CalculateX call below depends on them. Bands are drawn
        /// in order from 2.4 GHz to 5 GHz to 6 GHz. Labels are added after every band. The side
        /// strips come last.
        /// </summary>
        protected void CreateGrid()
        {
            Frame_Left = -Width / 2;
            Frame_Top = Length / 2;
            Frame_Right = Width / 2;
            Frame_Bottom = -Length / 2;

            lengthDirectionNormalized = LengthDirection;
            lengthDirectionNormalized.Normalize();
            // Local X runs along Normal × LengthDirection. With the defaults (0,0,1) and (1,0,0),
            // the result is (0,1,0), so local X lies on world Y and local Y lies on world X.
            widthDirectionNormalized = Vector3D.CrossProduct(Normal, lengthDirectionNormalized);
            widthDirectionNormalized.Normalize();

            if (showMainAPS2_4)
            {
                // The second argument says whether the band before this one in the sequence is
                // shown. When it is true, DrawRectangle leaves out this band's left edge.
                DrawRectangle(Graph_ISM, false);
                DrawPreVisuals(Graph_ISM);
                DrawXLines(Graph_ISM);
                DrawYLines(Graph_ISM);
            }

            if (showMainAPS5)
            {
                if (show_UNII_1)
                {
                    DrawRectangle(Graph_UNII_1, showMainAPS2_4);
                    DrawPreVisuals(Graph_UNII_1);
                    DrawXLines(Graph_UNII_1);
                    DrawYLines(Graph_UNII_1);
                }
                if (show_UNII_2)
                {
                    DrawRectangle(Graph_UNII_2, show_UNII_1);
                    DrawPreVisuals(Graph_UNII_2);
                    DrawXLines(Graph_UNII_2);
                    DrawYLines(Graph_UNII_2);
                }
                if (show_UNII_2_Ext)
                {
                    DrawRectangle(Graph_UNII_2Ext, show_UNII_2);
                    DrawPreVisuals(Graph_UNII_2Ext);
                    DrawXLines(Graph_UNII_2Ext);
                    DrawYLines(Graph_UNII_2Ext);
                }
                if (show_UNII_3)
                {
                    DrawRectangle(Graph_UNII_3, show_UNII_2_Ext);
                    DrawPreVisuals(Graph_UNII_3);
                    DrawXLines(Graph_UNII_3);
                    DrawYLines(Graph_UNII_3);
                }
            }

            if (showMainAPS6)
            {
                if (show_UNII_5)
                {
                    // The first 6 GHz band skips its left edge if any 2.4 or 5 GHz group is
                    // enabled, regardless of which individual sub-band flags are set.
                    DrawRectangle(Graph_UNII_5, showMainAPS2_4 || showMainAPS5);
                    DrawPreVisuals(Graph_UNII_5);
                    DrawXLines(Graph_UNII_5);
                    DrawYLines(Graph_UNII_5);
                }
                if (show_UNII_6)
                {
                    DrawRectangle(Graph_UNII_6, show_UNII_5);
                    DrawPreVisuals(Graph_UNII_6);
                    DrawXLines(Graph_UNII_6);
                    DrawYLines(Graph_UNII_6);
                }
                if (show_UNII_7)
                {
                    DrawRectangle(Graph_UNII_7, show_UNII_6);
                    DrawPreVisuals(Graph_UNII_7);
                    DrawXLines(Graph_UNII_7);
                    DrawYLines(Graph_UNII_7);
                }
                if (show_UNII_8)
                {
                    DrawRectangle(Graph_UNII_8, show_UNII_7);
                    DrawPreVisuals(Graph_UNII_8);
                    DrawXLines(Graph_UNII_8);
                    DrawYLines(Graph_UNII_8);
                }
            }

            // Labels are added here, after all band lines, rather than inside DrawPreVisuals.
            foreach (BillboardTextVisual3D _frame in texts)
            {
                this.Children.Add(_frame);
            }
            DrawFrame();
            DrawXLine();
        }

        #region Draw Graph
        /// <summary>
        /// Outlines one band at Frame_Z using the band's scale range through CalculateX. The top,
        /// bottom and right edges are always drawn. The left edge is drawn only when `more` is
        /// false, so a shown predecessor's right edge stands in for it. All edges go into one
        /// LinesVisual3D.
        /// </summary>
        private void DrawRectangle(Graph_Setup isInViewWin, Boolean more)
        {
            Point3DCollection framePoints = new Point3DCollection();

            AddTube(framePoints, CreatePoint3D(CalculateX(isInViewWin.left), Frame_Top, Frame_Z), CreatePoint3D(CalculateX(isInViewWin.right), Frame_Top, Frame_Z));
            AddTube(framePoints, CreatePoint3D(CalculateX(isInViewWin.left), Frame_Bottom, Frame_Z), CreatePoint3D(CalculateX(isInViewWin.right), Frame_Bottom, Frame_Z));
            if (!more)
            {
                AddTube(framePoints, CreatePoint3D(CalculateX(isInViewWin.left), Frame_Top, Frame_Z), CreatePoint3D(CalculateX(isInViewWin.left), Frame_Bottom, Frame_Z));
            }
            AddTube(framePoints, CreatePoint3D(CalculateX(isInViewWin.right), Frame_Top, Frame_Z), CreatePoint3D(CalculateX(isInViewWin.right), Frame_Bottom, Frame_Z));

            Children.Add(new LinesVisual3D() { Color = FrameLineColor, Thickness = FrameLineThickness, Points = framePoints, IsRendering = true });
        }

        /// <summary>
        /// Draws y_Count horizontal rows across one band, starting at Frame_Bottom. With Length 10
        /// and y_Count 16, the spacing is 0.625 and the rows fall at -5, -4.375 … 4.375. The top
        /// row is not drawn here because DrawRectangle's top edge covers it. A y_Count of zero or
        /// less draws no rows.
        /// </summary>
        private void DrawXLines(Graph_Setup setup)
        {
            Point3DCollection framePoints = new Point3DCollection();

            int lineCount = 0;
            while (lineCount < y_Count)
            {
                double yValue = Frame_Bottom + lineCount * (Length / y_Count);
                AddTube(framePoints, CreatePoint3D(CalculateX(setup.left), yValue, Frame_Z), CreatePoint3D(CalculateX(setup.right), yValue, Frame_Z));
                lineCount++;
            }

            Children.Add(new LinesVisual3D() { Color = XLineColor, Thickness = XLineThickness, Points = framePoints, IsRendering = true });
        }

        /// <summary>
        /// Places a vertical marker line and a number label for each channel whose Is_In_View
        /// returns true. Channel frequency is mapped linearly into the band's scale range. Example:
        /// left 100, right 200, frequencies 5150 to 5250 give 1 scale unit per frequency unit. A
        /// channel at 5180 lands at 130, and CalculateX(130) = 5 − 370 × 0.02 = −2.4.
        /// </summary>
        private void DrawPreVisuals(Graph_Setup setup)
        {
            Point3DCollection framePoints = new Point3DCollection();
            BillboardTextVisual3D _label;
            var perChannelWidth = 0.0d;

            perChannelWidth = (setup.right - setup.left) / (setup.Frequency_End - setup.Frequency_Start);

            foreach (var item in setup.Channels)
            {
                var isInView = item.Value.Is_In_View();

                if (isInView)
                {
                    var coordinate = setup.left + ((item.Value.GetFrequency() - setup.Frequency_Start) * (perChannelWidth));

                    _label = new BillboardTextVisual3D();
                    _label.Text = string.Format("{0}", item.Key.ToString());
                    _label.Foreground = ChannelNumberColor;
                    // The label sits 0.2 past the top edge and 0.1 below the line plane along
                    // Normal. It is only queued in texts here; CreateGrid adds it to Children.
                    _label.Position = CreatePoint3D(CalculateX(coordinate), Frame_Top + 0.2, Frame_Z - 0.1);
                    _label.FontSize = 14;
                    _label.FontWeight = FontWeights.Normal;
                    texts.Add(_label);

                    AddTube(framePoints, CreatePoint3D(CalculateX(coordinate), Frame_Top, Frame_Z), CreatePoint3D(CalculateX(coordinate), Frame_Bottom, Frame_Z));
                }
            }

            Children.Add(new LinesVisual3D() { Color = YLineColor, Thickness = YLineThickness, Points = framePoints, IsRendering = true });
        }

        /// <summary>
        /// Both strips share one gradient brush. Each one extends Floor_XLineLength outward from
        /// the raw frame edge, not from a CalculateX position.
        /// </summary>
        private void DrawFrame()
        {
            LinearGradientBrush gradientBrush = CreateGradientBrush();
            DrawFrameHalf(gradientBrush, Frame_Left, Frame_Left - Floor_XLineLength);
            DrawFrameHalf(gradientBrush, Frame_Right, Frame_Right + Floor_XLineLength);
        }

        /// <summary>
        /// Despite the parameter names, `left` is the frame edge and `right` is the outer edge,
        /// which lies to the left of it for the left strip. Three sides are outlined and the side
        /// on the frame edge stays open.
        /// </summary>
        private void DrawFrameHalf(LinearGradientBrush gradientBrush, double left, double right)
        {
            // frame
            Point3DCollection framePoints = new Point3DCollection();

            AddTube(framePoints, CreatePoint3D(left, Frame_Top, 0.0), CreatePoint3D(right, Frame_Top, 0.0));
            AddTube(framePoints, CreatePoint3D(right, Frame_Top, 0.0), CreatePoint3D(right, Frame_Bottom, 0.0));
            AddTube(framePoints, CreatePoint3D(right, Frame_Bottom, 0.0), CreatePoint3D(left, Frame_Bottom, 0.0));

            Children.Add(new LinesVisual3D() { Color = FrameLineColor, Thickness = FrameLineThickness, Points = framePoints, IsRendering = true });

            // rectangle
            Point3D lt = CreatePoint3D(left, Frame_Top, 0.0);
            Point3D rt = CreatePoint3D(right, Frame_Top, 0.0);
            Point3D rb = CreatePoint3D(right, Frame_Bottom, 0.0);
            Point3D lb = CreatePoint3D(left, Frame_Bottom, 0.0);
            // These overwrite the world Z of the transformed points, not the offset along Normal.
            // They match a depth of -Floor_Thickness only while Normal is the Z axis and Center.Z
            // is 0.
            lt.Z = -Floor_Thickness;
            rt.Z = -Floor_Thickness;
            rb.Z = -Floor_Thickness;
            lb.Z = -Floor_Thickness;

            Children.Add(new QuadVisual3D() { Point1 = lt, Point2 = rt, Point3 = rb, Point4 = lb, Fill = gradientBrush });
        }

        /// <summary>
        /// Draws a post at the band's midpoint, rising from the bottom edge by Label_Z_Offset along
        /// Normal, and puts the band's name label on top of it. networks_by_channel must be
        /// non-null here, so set_Privates has to be called before any band flag can reach this
        /// method.
        /// </summary>
        private void DrawYLines(Graph_Setup setup)
        {
            double coordinate = setup.left + ((setup.right - setup.left) / 2);
            Point3DCollection framePoints = new Point3DCollection();

            AddTube(framePoints, CreatePoint3D(CalculateX(coordinate), Frame_Bottom, 0.0), CreatePoint3D(CalculateX(coordinate), Frame_Bottom, Label_Z_Offset));

            Children.Add(new LinesVisual3D() { Color = FrameLineColor, Thickness = 2, Points = framePoints, IsRendering = true });

            BillboardTextVisual3D text = new BillboardTextVisual3D();
            // When the band name is a key in networks_by_channel, the label shows the count
            // followed by the name and "Mhz". Otherwise it shows just the name.
            if (networks_by_channel.ContainsKey(setup.Name))
            {
                text.Text = string.Format("{0} ({1}Mhz)", networks_by_channel[setup.Name], setup.Name);
            }
            else
            {
                text.Text = string.Format("{0}", setup.Name);
            }
            text.Foreground = ChannelNumberColor;
            // The label background follows the theme setting: black when Theme is 0, white
            // otherwise.
            text.Background = new SolidColorBrush(WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Black : Colors.White);
            text.BorderBrush = new SolidColorBrush(FrameLineColor);
            text.BorderThickness = new Thickness(2, 2, 2, 2);
            text.Height = 2;
            text.Padding = new Thickness(4, 3, 4, 2);
            text.Position = CreatePoint3D(CalculateX(coordinate), Frame_Bottom, Label_Z_Offset);
            text.VerticalAlignment = VerticalAlignment.Bottom;
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.FontSize = 12;
            text.FontFamily = new FontFamily("Arial");
            text.FontWeight = FontWeights.Normal;
            Children.Add(text);
        }

        /// <summary>
        /// Called at the end of CreateGrid and has an empty body.
        /// </summary>
        private void DrawXLine()
        {
        }
        #endregion

        #region Get Item From Memory
        /// <summary>
        /// Builds the top-to-bottom gradient for the side strips: one stop per grid row from
        /// signal_list, each coloured by GetLevelColor. With the dark theme (Theme 0), each colour
        /// is darkened by half. Any exception, such as signal_list having fewer than y_Count − 1
        /// entries, makes this method return null, and the strips are then drawn with no fill.
        /// </summary>
        private LinearGradientBrush CreateGradientBrush()
        {
            try
            {
                int check_Light = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? 50 : 0;

                // Create a vertical brush gradient.
                LinearGradientBrush myVerticalGradient = new LinearGradientBrush();
                myVerticalGradient.StartPoint = new Point(0.5, 0);
                myVerticalGradient.EndPoint = new Point(0.5, 1);

                if (signal_list != null)
                {
                    // Only indices 0 to y_Count − 2 are read. With y_Count 16, stops fall at 0,
                    // 0.0625 … 0.875, and WPF pads the last stop's colour through to offset 1.
                    for (int p = 0; p < y_Count - 1; p++)
                    {
                        double pos = p * (1.0 / y_Count);
                        var color_Value = signal_list[p];
                        myVerticalGradient.GradientStops.Add(new GradientStop(GetBackground(GetLevelColor(color_Value), check_Light), pos));
                    }
                }

                myVerticalGradient.Opacity = 1.0;
                return myVerticalGradient;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps a signal value to a quality colour using the thresholds captured in set_Privates.
        /// Checks run in order and the first match wins. A value that matches nothing returns
        /// Transparent, which GetBackground keeps fully transparent because alpha is copied
        /// unchanged.
        /// </summary>
        private Color GetLevelColor(int sigQ)
        {
            // Signal type 0 negates the excellent, good-end, weak-end and poor thresholds before
            // comparing, while Good_Start and Weak_Start are compared as stored. Example: an
            // Excellent_Start of 50 makes any value of −50 or above blue.
            if (signal_type == 0)
            {//RSSI
                if (sigQ >= old_Critical_Max * -1)
                { 
                    return Colors.Blue; 
                }

                if (sigQ < old_Good_Start && sigQ >= old_Good_End * -1)
                { 
                    return Colors.Green; 
                }

                if (sigQ < old_Weak_Start && sigQ >= old_Weak_End * -1)
                { 
                    return Colors.Yellow; 
                }

                if (sigQ < old_Poor_Start * -1)
                { 
                    return Colors.Red; 
                }
            }
            else if (signal_type == 3)
            {
                if (sigQ <= old_Critical_Max)
                { 
                    return Colors.Blue; 
                }

                if (sigQ > old_Good_Start && sigQ <= old_Good_End)
                { 
                    return Colors.Green; 
                }

                if (sigQ > old_Weak_Start && sigQ <= old_Weak_End)
                { 
                    return Colors.Yellow; 
                }

                if (sigQ > old_Poor_Start)
                { 
                    return Colors.Red; 
                }
            }
            else
            {
                if (sigQ >= old_Critical_Max)
                { 
                    return Colors.Blue; 
                }

                if (sigQ < old_Good_Start && sigQ >= old_Good_End)
                { 
                    return Colors.Green; 
                }

                if (sigQ < old_Weak_Start && sigQ >= old_Weak_End)
                { 
                    return Colors.Yellow; 
                }

                if (sigQ < old_Poor_Start)
                { 
                    return Colors.Red; 
                }
            }
            return Colors.Transparent;
        }
        #endregion

        #region Get's and Set's
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        public Point3D Center
        {
            get { return (Point3D)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public Vector3D Normal
        {
            get { return (Vector3D)GetValue(NormalProperty); }
            set { SetValue(NormalProperty, value); }
        }

        public Vector3D LengthDirection
        {
            get { return (Vector3D)GetValue(LengthDirectionProperty); }
            set { SetValue(LengthDirectionProperty, value); }
        }

        public Color FrameLineColor
        {
            get { return (Color)GetValue(FrameLineColorProperty); }
            set { SetValue(FrameLineColorProperty, value); }
        }

        public Color XLineColor
        {
            get { return (Color)GetValue(XLineColorProperty); }
            set { SetValue(XLineColorProperty, value); }
        }

        public Color YLineColor
        {
            get { return (Color)GetValue(YLineColorProperty); }
            set { SetValue(YLineColorProperty, value); }
        }

        public double FrameLineThickness
        {
            get { return (double)GetValue(FrameLineThicknessProperty); }
            set { SetValue(FrameLineThicknessProperty, value); }
        }

        public double XLineThickness
        {
            get { return (double)GetValue(XLineThicknessProperty); }
            set { SetValue(XLineThicknessProperty, value); }
        }

        public double YLineThickness
        {
            get { return (double)GetValue(YLineThicknessProperty); }
            set { SetValue(YLineThicknessProperty, value); }
        }

        public Graph_Setup Graph_ISM
        {
            get { return (Graph_Setup)GetValue(Graph_ISMProperty); }
            set { SetValue(Graph_ISMProperty, value); }
        }

        public Graph_Setup Graph_UNII_1
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_1Property); }
            set { SetValue(Graph_UNII_1Property, value); }
        }

        public Graph_Setup Graph_UNII_2
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_2Property); }
            set { SetValue(Graph_UNII_2Property, value); }
        }

        public Graph_Setup Graph_UNII_2Ext
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_2ExtProperty); }
            set { SetValue(Graph_UNII_2ExtProperty, value); }
        }

        public Graph_Setup Graph_UNII_3
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_3Property); }
            set { SetValue(Graph_UNII_3Property, value); }
        }

        public Graph_Setup Graph_UNII_5
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_5Property); }
            set { SetValue(Graph_UNII_5Property, value); }
        }

        public Graph_Setup Graph_UNII_6
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_6Property); }
            set { SetValue(Graph_UNII_6Property, value); }
        }

        public Graph_Setup Graph_UNII_7
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_7Property); }
            set { SetValue(Graph_UNII_7Property, value); }
        }

        public Graph_Setup Graph_UNII_8
        {
            get { return (Graph_Setup)GetValue(Graph_UNII_8Property); }
            set { SetValue(Graph_UNII_8Property, value); }
        }

        public SolidColorBrush ChannelNumberColor
        {
            get { return (SolidColorBrush)GetValue(ChannelNumberColorProperty); }
            set { SetValue(ChannelNumberColorProperty, value); }
        }
        /// <summary>
        /// The callback is registered only on Floor properties, so d is always a Floor here.
        /// </summary>
        private static void HandlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Floor c = d as Floor;
            c.UpdateModel();
        }

        /// <summary>
        /// Rebuilds the floor. Per-frame updating is switched off on line and billboard children
        /// before they are dropped, so removed visuals stop doing work. Only exact type matches are
        /// affected, not subclasses. texts is replaced because DrawPreVisuals appends to it, and
        /// old labels would otherwise be added again. Any exception is swallowed and leaves
        /// whatever children had been built at that point.
        /// </summary>
        private void UpdateModel()
        {
            try
            {
                foreach (var child in Children)
                {
                    if (child.GetType() == typeof(LinesVisual3D))
                    {
                        (child as LinesVisual3D).IsRendering = false;
                    }
                    if (child.GetType() == typeof(BillboardTextVisual3D))
                    {
                        (child as BillboardTextVisual3D).IsRendering = false;
                    }
                }

                this.Children.Clear();
                texts = new List<BillboardTextVisual3D>();

                CreateGrid();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Public entry point to rebuild after set_Privates or after a change to a property that
        /// has no change callback.
        /// </summary>
        public void redraw() {
            UpdateModel();
        }
        #endregion

        // EndPoints X Message Return
        private double CalculateX(double value)
        {
            double returnValue = ((Width / 2.0) - ((Scale_MAX - value) * PpM));
            return returnValue;
        }

        /*
        Sigmiticaion of adding a tube between point 1 and point 2
        @Params Point1
        @Params Point2
        @Return none 
        */
        void AddTube(Point3DCollection PointList, Point3D p1, Point3D p2, int numberToAdd = 10)
        {
            Vector3D delta = p2 - p1;
            for (int i = 0; i < numberToAdd; i++)
            {
                PointList.Add(p1 + delta * (i / (double)numberToAdd)); PointList.Add(p1 + delta * ((i + 1) / (double)numberToAdd));
            }
        }

        /*
        Returns a single Point 3D to be added to screen
        @Params Local X
        @Params Local Y
        @Params Local Z
        @Return Single Point
        */
        Point3D CreatePoint3D(double localX, double localY, double localZ)
        {
            Point3D point = (this.Center + this.widthDirectionNormalized * localX + this.lengthDirectionNormalized * localY + this.Normal * localZ);
            return point;
        }

        /// <summary>
        /// Converts a percentage into a negative factor for the float overload. 50 becomes −0.5,
        /// which halves each channel; Green (0,128,0) becomes (0,64,0). A value of 0 gives a factor
        /// of 0 and leaves the colour unchanged.
        /// </summary>
        private Color GetBackground(Color color, int Lightened_By)
        {
            Color result = GetBackground(color, (float)(-1 * Lightened_By / 100.0));
            return result;
        }

        /// <summary>
        /// A negative factor darkens the colour by scaling each channel by 1 plus the factor. A
        /// factor of 0 or more blends each channel toward 255 by that fraction. The byte casts
        /// truncate, so 255 × 0.5 becomes 127.
        /// </summary>
        private Color GetBackground(Color color, float background)
        {
            float red = color.R;
            float green = color.G;
            float blue = color.B;

            if (background < 0)
            {
                background = 1 + background;

                red = red * background;
                green = green * background;
                blue = blue * background;
            }
            else
            {
                red = (255 - red) * background + red;
                green = (255 - green) * background + green;
                blue = (255 - blue) * background + blue;
            }

            return Color.FromArgb(color.A, (byte)red, (byte)green, (byte)blue);
        }
    }
}
