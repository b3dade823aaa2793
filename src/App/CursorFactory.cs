using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// <summary>
/// Drag cursors that show a picture of what is dragged (a graph's screenshot).
/// </summary>
public static class CursorFactory
{
    // A cursor holds at most 256 x 256 pixels.
    private const int MaxSize = 256;

    /// <summary>
    /// A cursor showing the element (hot spot at its top left corner): the element is rendered, scaled to
    /// fit a cursor, and stored as the PNG image of a .cur file. If that fails, the arrow.
    /// </summary>
    public static Cursor FromElement(UIElement element)
    {
        try
        {
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(element.DesiredSize));
            Size size = element.RenderSize;
            double scale = Math.Min(1, MaxSize / Math.Max(size.Width, size.Height));
            int width = Math.Max(1, (int)(size.Width * scale));
            int height = Math.Max(1, (int)(size.Height * scale));

            DrawingVisual picture = new DrawingVisual();
            using (DrawingContext context = picture.RenderOpen())
            {
                context.DrawRectangle(new VisualBrush(element), null, new Rect(0, 0, width, height));
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(picture);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            MemoryStream png = new MemoryStream();
            encoder.Save(png);

            MemoryStream cursor = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(cursor);
            // ICONDIR: reserved, type 2 (cursor), one image
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            // ICONDIRENTRY: size (0 = 256), no palette, reserved, hot spot, image length and offset
            writer.Write((byte)(width % MaxSize));
            writer.Write((byte)(height % MaxSize));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write((int)png.Length);
            writer.Write(22);
            writer.Write(png.ToArray());
            writer.Flush();
            cursor.Position = 0;
            return new Cursor(cursor);
        }
        catch (Exception)
        {
            return Cursors.Arrow;
        }
    }
}
