using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace WinFi.Controls.Spectrum.Spectrum3D
{
    /// <summary>
    /// What the 3D spectrum draws for one network: corners of its trapezoid in scene units (0..500 across the
    /// floor), its height (0..100), its floor row, its state and colours.
    /// </summary>
    public sealed class Spectrum3DData
    {
        public string Caption { get; set; }
        public string Signal { get; set; }
        public string SignalFormat { get; set; }
        public double BL { get; set; }
        public double TL { get; set; }
        public double BR { get; set; }
        public double TR { get; set; }
        public double CL { get; set; }
        public double TC { get; set; }
        public double Z { get; set; }
        public int YIndex { get; set; }
        public int HashCode { get; set; }
        public int Channel { get; set; }
        public int SecondaryChannel { get; set; }
        public int ChannelWidth { get; set; }
        public bool Selected { get; set; }
        public bool Connected { get; set; }
        public bool CoChannel { get; set; }
        public bool OverlappingChannel { get; set; }
        public SolidColorBrush Frame_Color { get; set; }
        public SolidColorBrush Fill_Color { get; set; }
        public SolidColorBrush ChannelIndicator_Color { get; set; }
    }

    /// <summary>
    /// One network's bar in the 3D spectrum: a trapezoid prism standing on its row of the floor, with a
    /// frame, a line from its channel to its top and a caption. Its body is named "p" + the network's hash,
    /// which a click on it selects.
    /// </summary>
    public sealed class Spectrum3DItem : ModelVisual3D
    {
        // The floor's frame (see Floor): 10 x 10 units around the origin, 500 scene units across.
        private const double FloorLength = 10;
        private const double FrameBottom = -5;
        private const double ScaleMax = 500;
        private const double HeightScale = 0.03;

        public Spectrum3DItem()
        {
            Data = new Spectrum3DData();
        }

        public Spectrum3DData Data { get; set; }

        public void create(int rowCount)
        {
            AttachedProperties.SetName(this, "Bot_Rssi" + Data.HashCode);
            Build(rowCount);
        }

        public void update_Geometry(int rowCount)
        {
            Build(rowCount);
        }

        private static double CalculateX(double value)
        {
            return value * FloorLength / ScaleMax - FloorLength / 2;
        }

        private void Build(int rowCount)
        {
            Children.Clear();
            double spacing = FloorLength / Math.Max(rowCount, 1);
            double row = FrameBottom + Data.YIndex * spacing;
            double front = row + spacing / 4;
            double back = row - spacing / 4;
            double top = Data.Z * HeightScale;

            MeshGeometry3D mesh = new MeshGeometry3D();
            foreach (double x in new[] { front, back })
            {
                mesh.Positions.Add(new Point3D(x, CalculateX(Data.BL), 0));
                mesh.Positions.Add(new Point3D(x, CalculateX(Data.TL), top));
                mesh.Positions.Add(new Point3D(x, CalculateX(Data.TR), top));
                mesh.Positions.Add(new Point3D(x, CalculateX(Data.BR), 0));
            }
            // front, back, left, top, right
            int[] faces = { 0, 1, 2, 3, 4, 5, 6, 7, 0, 4, 5, 1, 1, 5, 6, 2, 2, 6, 7, 3 };
            for (int i = 0; i < faces.Length; i += 4)
            {
                mesh.TriangleIndices.Add(faces[i]);
                mesh.TriangleIndices.Add(faces[i + 1]);
                mesh.TriangleIndices.Add(faces[i + 2]);
                mesh.TriangleIndices.Add(faces[i]);
                mesh.TriangleIndices.Add(faces[i + 2]);
                mesh.TriangleIndices.Add(faces[i + 3]);
            }
            Material fill = new DiffuseMaterial(Data.Fill_Color);
            ModelVisual3D body = new ModelVisual3D { Content = new GeometryModel3D(mesh, fill) { BackMaterial = fill } };
            AttachedProperties.SetName(body, "p" + Data.HashCode);
            Children.Add(body);

            Children.Add(new LinesVisual3D
            {
                Color = Data.Frame_Color.Color,
                Thickness = 2,
                Points = new Point3DCollection
                {
                    mesh.Positions[0], mesh.Positions[1], mesh.Positions[1], mesh.Positions[2],
                    mesh.Positions[2], mesh.Positions[3], mesh.Positions[3], mesh.Positions[0]
                },
                IsRendering = true
            });
            Children.Add(new LinesVisual3D
            {
                Color = Data.ChannelIndicator_Color.Color,
                Thickness = 1,
                Points = new Point3DCollection { new Point3D(front, CalculateX(Data.CL), 0), new Point3D(front, CalculateX(Data.TC), top) },
                IsRendering = true
            });
            Children.Add(new BillboardTextVisual3D
            {
                Text = Data.Caption + Environment.NewLine + string.Format(Data.SignalFormat, Data.Signal),
                Foreground = Data.Frame_Color,
                FontSize = 12,
                Position = new Point3D(front, CalculateX(Data.TC), top + 0.05),
                VerticalAlignment = VerticalAlignment.Bottom,
                IsRendering = true
            });
        }
    }
}
