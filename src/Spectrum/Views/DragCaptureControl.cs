/*
 * Lets the user drag a snapshot of this control out as a PNG file. Pressing the left button
 * renders the control to a bitmap, sets a cursor built from a one-fifth-size copy, and saves the
 * PNG under the log folder with a timestamped name. Moving past the system drag thresholds then
 * starts a FileDrop copy that carries that file path. The fields where, cursor and fileStr are set
 * on button-down and read by the mouse-move and feedback handlers, so a press must come before a
 * drag.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Spectrum.Views
{
    public sealed partial class DragCaptureControl
    {
        private static string logSource = StringTable.aca(1626849392);
        private System.Windows.Point where;
        /// <summary>
        /// Reuses Panel's Background property and its metadata for this control, so the Background
        /// wrapper below reads and writes this shared property.
        /// </summary>
        public static readonly DependencyProperty ControlBackgroundProperty = Panel.BackgroundProperty.AddOwner(typeof(DragCaptureControl));
        /// <summary>
        /// Path of the last saved snapshot, which is the payload of the next drag. It is cleared
        /// when feedback reports an effect other than Copy or None.
        /// </summary>
        private string fileStr = string.Empty;
        /// <summary>
        /// Snapshot cursor from the last button-down. It is null until the first press.
        /// </summary>
        private System.Windows.Input.Cursor cursor = null;
        public DragCaptureControl()
        {
            InitializeComponent();
            rootGrid.DataContext = WinFiApp.GetRuntimeContext();

            this.MouseMove += new MouseEventHandler(OnMouseMove);
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(OnMouseLeftButtonDown);
            this.GiveFeedback += new System.Windows.GiveFeedbackEventHandler(OnGiveFeedback);
        }
        public System.Windows.Media.Brush Background
        {
            get
            {
                System.Windows.Media.Brush background = (System.Windows.Media.Brush)this.GetValue(ControlBackgroundProperty);
                return background;
            }
            set
            {
                this.SetValue(ControlBackgroundProperty, value);
            }
        }

        public void RedrawPreview()
        {
            previewElement.InvalidateVisual();
        }
        public void HidePreview()
        {
            previewElement.SetPendingRender(false);
        }
        private void OnGiveFeedback(object sender, System.Windows.GiveFeedbackEventArgs e)
        {
            try
            {
                // Keeps the snapshot cursor while the target accepts a copy or nothing.
                if (e.Effects == System.Windows.DragDropEffects.Copy || e.Effects == System.Windows.DragDropEffects.None)
                {
                    Mouse.SetCursor(cursor);
                }
                else
                {
                    fileStr = string.Empty;
                }

                // Marking feedback handled stops WPF from replacing the cursor with its default
                // drag cursors.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                where = e.GetPosition(null);
                // Renders at 96 DPI, one pixel per device-independent unit, after truncating the
                // size. A width of 250.6 gives a 250-pixel bitmap.
                var renderWindowsSize = new RenderTargetBitmap((int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Pbgra32);
                renderWindowsSize.Render(this);
                var cursorImagebrush = new ImageBrush();
                cursorImagebrush.ImageSource = renderWindowsSize;
                Image image_preview = new Image();
                image_preview.Source = cursorImagebrush.ImageSource;
                // Integer division scales the cursor image to one fifth. A 500×300 snapshot gives
                // a 100×60 image.
                image_preview.Height = renderWindowsSize.PixelHeight / 5;
                image_preview.Width = renderWindowsSize.PixelWidth / 5;

                cursor = CursorFactory.FromElement(image_preview);
                Mouse.SetCursor(cursor);

                // The snapshot is written to the folder whose path this call returns.
                string folder = WinFiApp.ResetLogFolder(false);
                string stamp = DateTime.Now.ToLongDateString() + StringTable.aca(1626857115) + DateTime.Now.ToLongTimeString();
                // Removes characters not allowed in file names, such as colons from the time text,
                // so the timestamp can be part of a file name.
                stamp = Path.GetInvalidFileNameChars().Aggregate(stamp, (current, c) => current.Replace(c.ToString(), string.Empty));
                fileStr = Path.Combine(folder, StringTable.aca(1626856592) + stamp + StringTable.aca(1626856673));
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderWindowsSize));
                // File.Create replaces any existing file of the same name. Any failure during the
                // press is silently swallowed by the empty catch.
                using (Stream stream = File.Create(fileStr))
                {
                    encoder.Save(stream);
                }
            }
            catch
            {

            }

        }
        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Measured with the same null reference as where, so the two points are
                // comparable.
                Point point = e.GetPosition(null);
                // Both the horizontal and the vertical offset must exceed the system minimums, so
                // a purely sideways or purely vertical motion never starts a drag.
                Vector distance = where - point;
                // Get the position of mouse screen coordinates and do comparison for start the drag operation.
                if (e.LeftButton == MouseButtonState.Pressed &&
                    System.Math.Abs(distance.X) > SystemParameters.MinimumHorizontalDragDistance &&
                    System.Math.Abs(distance.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    //// Data object which contains the data to drag.
                    System.Windows.DataObject dragData = new DataObject(DataFormats.FileDrop, new[] { fileStr });
                    // Start Drag or Dragdrop operation for a object with a data.
                    System.Windows.DragDrop.DoDragDrop(previewElement, dragData, System.Windows.DragDropEffects.Copy);
                }
            }
            catch
            {

            }

        }
    }
}
