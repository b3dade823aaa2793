/*
 * A content control that paints its named template rectangle with a frosted copy of another
 * element. On the rectangle's first layout pass, it fills it with a blurred snapshot of Source, a
 * tint layer and a faint tiled gradient at NoiseOpacity. The loaded flag makes this a one-time
 * setup, so the tint and noise values are read once and later changes to them are not applied.
 * Source defaults to the control itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Spectrum.Views
{
    public sealed class TintedNoiseControl : ContentControl
    {
        static TintedNoiseControl()
        {
            // Makes the control look up a style keyed by its own type to get the template holding
            // the named rectangle.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TintedNoiseControl), new FrameworkPropertyMetadata(typeof(TintedNoiseControl)));
        }

        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register(global::StringTable.aca(1626856849), typeof(FrameworkElement), typeof(TintedNoiseControl), new PropertyMetadata(null));
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(global::StringTable.aca(1626856940), typeof(FrameworkElement), typeof(TintedNoiseControl), new PropertyMetadata(null));
        public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register(global::StringTable.aca(1626856766), typeof(Color), typeof(TintedNoiseControl), new PropertyMetadata(Colors.White));
        public static readonly DependencyProperty TintOpacityProperty = DependencyProperty.Register(global::StringTable.aca(1626856718), typeof(double), typeof(TintedNoiseControl), new PropertyMetadata(0.0));
        /// <summary>
        /// Defaults: a white tint at opacity 0, which adds no visible tint, and noise at 0.03.
        /// </summary>
        public static readonly DependencyProperty NoiseOpacityProperty = DependencyProperty.Register(global::StringTable.aca(1626856720), typeof(double), typeof(TintedNoiseControl), new PropertyMetadata(0.03));

        /// <summary>
        /// Guards against LayoutUpdated, which fires on every layout pass, rebuilding the brushes
        /// more than once.
        /// </summary>
        private bool loaded = false;

        public TintedNoiseControl()
        {
            // A local value overriding the null metadata default, so unless it is rebound, the
            // snapshot shows this control's own visual.
            Source = this;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no element of that name, or it is not a Rectangle, nothing is
            // painted.
            Rectangle rectangle_1 = GetTemplateChild(global::StringTable.aca(1626856955)) as Rectangle;

            if (rectangle_1 != null)
            {
                // Waits for layout so that Source has real ActualWidth and ActualHeight for the
                // viewbox. The handler stays attached, but after the first run it returns at once.
                rectangle_1.LayoutUpdated += (x, y) =>
                {

                    Action action = () =>
                    {
                        if (loaded) return;
                        loaded = true;
                        FrameworkElement source = Source;

                        // The absolute viewbox of Source's current size with Stretch.None maps the
                        // snapshot 1:1, and it is not resized if Source later changes size.
                        VisualBrush vis = new VisualBrush(source)
                        {
                            Stretch = Stretch.None,
                            ViewboxUnits = BrushMappingMode.Absolute,
                            Viewbox = new Rect(0, 0, source.ActualWidth, source.ActualHeight)

                        };

                        // Temporary fill, replaced by the composed brush at the end, while the
                        // blur effect set below stays on the rectangle.
                        rectangle_1.Fill = vis;
                        SolidColorBrush tint = new SolidColorBrush(TintColor)
                        {
                            Opacity = TintOpacity
                        };

                        System.Windows.Media.Effects.BlurEffect blureffect = new System.Windows.Media.Effects.BlurEffect()
                        {
                            Radius = 3,
                            KernelType = System.Windows.Media.Effects.KernelType.Gaussian
                        };

                        rectangle_1.Effect = blureffect;

                        Grid x_grid = new Grid();
                        // The same snapshot brush and blur effect are reused here. Because
                        // rectangle_1 keeps its own blur, the snapshot ends up blurred twice, and
                        // the tint and noise layers once.
                        x_grid.Children.Add(new Rectangle() { Fill = vis, Effect = blureffect });
                        x_grid.Children.Add(new Rectangle() { Fill = tint });


                        // With the default relative viewbox units, 0.4 selects a 120×120 corner of
                        // the 300×300 gradient rectangle, which is tiled across the fill.
                        VisualBrush v = new VisualBrush()
                        {
                            TileMode = TileMode.Tile,
                            Viewbox = new Rect(0, 0, 0.4, 0.4),
                            Stretch = Stretch.None,
                            Opacity = NoiseOpacity,
                            Visual = new Rectangle()
                            {
                                Width = 300,
                                Height = 300,
                                Fill = new LinearGradientBrush(
                                        new GradientStopCollection()
                                        {
                                            new GradientStop(Colors.White,0.1),
                                            new GradientStop(Colors.White,0.7),
                                            new GradientStop(Colors.Black,0.1),
                                            new GradientStop(Colors.Black,0.7)
                                        },
                                        new Point(0, 0),
                                        new Point(300, 300)
                                        )

                                { MappingMode = BrushMappingMode.Absolute }
                            }
                        };
                        Grid grid = new Grid();
                        grid.Children.Add(x_grid);
                        grid.Children.Add(new Rectangle() { Fill = v });
                        // Final layering from bottom to top: the blurred snapshot, the tint, then
                        // the noise tiles.
                        rectangle_1.Fill = new VisualBrush(grid);
                    };

                    // Runs synchronously inside the layout event.
                    action();

                };

            }

        }
        public FrameworkElement Target
        {
            get { return (FrameworkElement)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        public FrameworkElement Source
        {
            get { return (FrameworkElement)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Read only when the fill is first built.
        /// </summary>
        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        public double TintOpacity
        {
            get { return (double)GetValue(TintOpacityProperty); }
            set { SetValue(TintOpacityProperty, value); }
        }

        public double NoiseOpacity
        {
            get { return (double)GetValue(NoiseOpacityProperty); }
            set { SetValue(NoiseOpacityProperty, value); }
        }

    }
}
