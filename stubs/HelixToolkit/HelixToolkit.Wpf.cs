// Stand-in for HelixToolkit.Wpf, the 3D toolkit that WinFi's 3D spectrum is drawn with and that no
// package registry serves. It holds only the members that WinFi calls and builds plain WPF 3D visuals:
// a viewport that shows the Visual3D items of its ItemsSource through a perspective camera, an attached
// name, lines as thin quads, a filled quad and text on a quad. There is no mouse orbit or zoom: WinFi
// sets a fixed camera that looks along -X, so lines are widened across that view and texts face +X.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>The attached "Name" of a visual, by which WinFi finds its 3D items again.</summary>
    public static class AttachedProperties
    {
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name", typeof(string), typeof(AttachedProperties), new PropertyMetadata(null));

        public static string GetName(DependencyObject element)
        {
            return (string)element.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject element, string value)
        {
            element.SetValue(NameProperty, value);
        }
    }

    /// <summary>
    /// A 3D viewport that shows the Visual3D items of its ItemsSource. The camera exists from construction.
    /// </summary>
    public class HelixViewport3D : ItemsControl
    {
        private readonly Viewport3D viewport = new Viewport3D { ClipToBounds = true };

        public HelixViewport3D()
        {
            viewport.Camera = new PerspectiveCamera(new Point3D(0, 0, 10), new Vector3D(0, 0, -1), new Vector3D(0, 1, 0), 45);
            FrameworkElementFactory host = new FrameworkElementFactory(typeof(Border), "PART_Host");
            host.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            Template = new ControlTemplate(typeof(HelixViewport3D)) { VisualTree = host };
        }

        public ProjectionCamera Camera
        {
            get { return (ProjectionCamera)viewport.Camera; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (viewport.Parent is Border previous)
            {
                previous.Child = null;
            }
            if (GetTemplateChild("PART_Host") is Border host)
            {
                host.Child = viewport;
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            viewport.Children.Clear();
            foreach (object item in Items)
            {
                if (item is Visual3D visual)
                {
                    viewport.Children.Add(visual);
                }
            }
        }
    }

    /// <summary>Line segments (each pair of Points is one segment), drawn as thin quads of one colour.</summary>
    public class LinesVisual3D : ModelVisual3D
    {
        // World units per pixel, at the distance of WinFi's scene.
        private const double UnitsPerPixel = 0.02;

        private Color color = Colors.Black;
        private double thickness = 1;
        private Point3DCollection points;

        public Color Color
        {
            get { return color; }
            set { color = value; UpdateModel(); }
        }

        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; UpdateModel(); }
        }

        public Point3DCollection Points
        {
            get { return points; }
            set { points = value; UpdateModel(); }
        }

        /// <summary>Whether the lines take part in rendering; the drawing does not depend on it here.</summary>
        public bool IsRendering { get; set; }

        private void UpdateModel()
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            for (int i = 0; points != null && i + 1 < points.Count; i += 2)
            {
                Vector3D along = points[i + 1] - points[i];
                Vector3D across = Vector3D.CrossProduct(along, new Vector3D(1, 0, 0));
                if (across.Length < 1e-9)
                {
                    across = new Vector3D(0, 1, 0);
                }
                across.Normalize();
                across *= thickness * UnitsPerPixel / 2;
                int first = mesh.Positions.Count;
                mesh.Positions.Add(points[i] - across);
                mesh.Positions.Add(points[i] + across);
                mesh.Positions.Add(points[i + 1] + across);
                mesh.Positions.Add(points[i + 1] - across);
                AddQuad(mesh, first);
            }
            Material material = new DiffuseMaterial(new SolidColorBrush(color));
            Content = new GeometryModel3D(mesh, material) { BackMaterial = material };
        }

        internal static void AddQuad(MeshGeometry3D mesh, int first)
        {
            mesh.TriangleIndices.Add(first);
            mesh.TriangleIndices.Add(first + 1);
            mesh.TriangleIndices.Add(first + 2);
            mesh.TriangleIndices.Add(first);
            mesh.TriangleIndices.Add(first + 2);
            mesh.TriangleIndices.Add(first + 3);
        }
    }

    /// <summary>A quad through four corners, filled with a brush (mapped corner 1 = top left … corner 4 = bottom left).</summary>
    public class QuadVisual3D : ModelVisual3D
    {
        private Point3D point1, point2, point3, point4;
        private Brush fill;

        public Point3D Point1 { get { return point1; } set { point1 = value; UpdateModel(); } }

        public Point3D Point2 { get { return point2; } set { point2 = value; UpdateModel(); } }

        public Point3D Point3 { get { return point3; } set { point3 = value; UpdateModel(); } }

        public Point3D Point4 { get { return point4; } set { point4 = value; UpdateModel(); } }

        public Brush Fill { get { return fill; } set { fill = value; UpdateModel(); } }

        private void UpdateModel()
        {
            MeshGeometry3D mesh = new MeshGeometry3D
            {
                Positions = new Point3DCollection { point1, point2, point3, point4 },
                TextureCoordinates = new PointCollection { new Point(0, 0), new Point(1, 0), new Point(1, 1), new Point(0, 1) }
            };
            LinesVisual3D.AddQuad(mesh, 0);
            Material material = new DiffuseMaterial(fill ?? Brushes.Transparent);
            Content = new GeometryModel3D(mesh, material) { BackMaterial = material };
        }
    }

    /// <summary>
    /// A text in a box, rendered to a bitmap and shown on a quad at Position that faces +X (the camera).
    /// Height is the quad's height in world units; 0 sizes it from the rendered text.
    /// </summary>
    public class BillboardTextVisual3D : ModelVisual3D
    {
        private const double UnitsPerPixel = 0.02;

        private string text;
        private Brush foreground = Brushes.Black;
        private Brush background;
        private Brush borderBrush;
        private Thickness borderThickness;
        private Thickness padding;
        private Point3D position;
        private double fontSize = 12;
        private double height;
        private FontWeight fontWeight = FontWeights.Normal;
        private FontFamily fontFamily = new FontFamily("Segoe UI");
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Center;

        public string Text { get { return text; } set { text = value; UpdateModel(); } }

        public Brush Foreground { get { return foreground; } set { foreground = value; UpdateModel(); } }

        public Brush Background { get { return background; } set { background = value; UpdateModel(); } }

        public Brush BorderBrush { get { return borderBrush; } set { borderBrush = value; UpdateModel(); } }

        public Thickness BorderThickness { get { return borderThickness; } set { borderThickness = value; UpdateModel(); } }

        public Thickness Padding { get { return padding; } set { padding = value; UpdateModel(); } }

        public Point3D Position { get { return position; } set { position = value; UpdateModel(); } }

        public double FontSize { get { return fontSize; } set { fontSize = value; UpdateModel(); } }

        public double Height { get { return height; } set { height = value; UpdateModel(); } }

        public FontWeight FontWeight { get { return fontWeight; } set { fontWeight = value; UpdateModel(); } }

        public FontFamily FontFamily { get { return fontFamily; } set { fontFamily = value; UpdateModel(); } }

        public HorizontalAlignment HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; UpdateModel(); } }

        public VerticalAlignment VerticalAlignment { get { return verticalAlignment; } set { verticalAlignment = value; UpdateModel(); } }

        /// <summary>Whether the text takes part in rendering; the drawing does not depend on it here.</summary>
        public bool IsRendering { get; set; }

        private void UpdateModel()
        {
            if (string.IsNullOrEmpty(text))
            {
                Content = null;
                return;
            }
            Border box = new Border
            {
                Background = background,
                BorderBrush = borderBrush,
                BorderThickness = borderThickness,
                Padding = padding,
                Child = new TextBlock { Text = text, Foreground = foreground, FontSize = fontSize, FontWeight = fontWeight, FontFamily = fontFamily }
            };
            box.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            box.Arrange(new Rect(box.DesiredSize));
            int pixelWidth = (int)System.Math.Ceiling(box.DesiredSize.Width);
            int pixelHeight = (int)System.Math.Ceiling(box.DesiredSize.Height);
            if (pixelWidth == 0 || pixelHeight == 0)
            {
                Content = null;
                return;
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap(pixelWidth, pixelHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(box);

            double worldHeight = height > 0 ? height : pixelHeight * UnitsPerPixel;
            double worldWidth = worldHeight * pixelWidth / pixelHeight;
            double left = horizontalAlignment == HorizontalAlignment.Left ? 0 : horizontalAlignment == HorizontalAlignment.Right ? -worldWidth : -worldWidth / 2;
            double bottom = verticalAlignment == VerticalAlignment.Bottom ? 0 : verticalAlignment == VerticalAlignment.Top ? -worldHeight : -worldHeight / 2;

            // Seen from +X with Z up, screen right is +Y.
            MeshGeometry3D mesh = new MeshGeometry3D
            {
                Positions = new Point3DCollection
                {
                    new Point3D(position.X, position.Y + left, position.Z + bottom + worldHeight),
                    new Point3D(position.X, position.Y + left + worldWidth, position.Z + bottom + worldHeight),
                    new Point3D(position.X, position.Y + left + worldWidth, position.Z + bottom),
                    new Point3D(position.X, position.Y + left, position.Z + bottom)
                },
                TextureCoordinates = new PointCollection { new Point(0, 0), new Point(1, 0), new Point(1, 1), new Point(0, 1) }
            };
            LinesVisual3D.AddQuad(mesh, 0);
            Material material = new DiffuseMaterial(new ImageBrush(bitmap));
            Content = new GeometryModel3D(mesh, material) { BackMaterial = material };
        }
    }
}
