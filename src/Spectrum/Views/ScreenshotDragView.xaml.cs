/*
 * A user control around a channel view that lets the user drag a PNG snapshot of itself out as a
 * file. On left button down, it renders itself to a bitmap, makes a one-fifth-size copy into the
 * drag cursor and writes the PNG under the folder from WinFiApp.ResetLogFolder. A later mouse move
 * with the button held past the system drag distance starts a FileDrop drag of that path. The
 * press must come first, because it sets dragstart, cursor and screenshotPath, which the move
 * handler and GiveFeedback read.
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
    public sealed partial class ScreenshotDragView : UserControl
    {
        /// <summary>
        /// Press position relative to the root, compared against later moves to detect a drag.
        /// </summary>
        private Point dragstart;
        Cursor cursor = null;
        /// <summary>
        /// Empty until the first press has saved a file.
        /// </summary>
        string screenshotPath = string.Empty;
        public ScreenshotDragView()
        {
            InitializeComponent();
            rootGrid.DataContext = WinFiApp.GetRuntimeContext();

            // The two handlers share a name and C# picks the overload by delegate type: MouseMove
            // binds the MouseEventArgs one, MouseLeftButtonDown the MouseButtonEventArgs one.
            MouseMove += Grid_PreviewMouseMove;
            MouseLeftButtonDown += Grid_PreviewMouseMove;
            GiveFeedback += (x, y) =>
            {
                try
                {
                    // Keeps the snapshot cursor while the target accepts a copy or nothing. Any
                    // other effect clears the path, so a later drag without a new press offers an
                    // empty path.
                    if (y.Effects == DragDropEffects.Copy| y.Effects == DragDropEffects.None)
                    {
                        Mouse.SetCursor(cursor);
                    }
                    else
                    {
                        screenshotPath = string.Empty;
                    }

                    // Marking it handled stops WPF from replacing the cursor with its default drag
                    // cursor.
                    y.Handled = true;
                }
                catch (Exception ex) {  WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex); }
            };
        }

        private static string logSource = global::StringTable.aca(1626856636);

        /// <summary>
        /// Shares Panel's Background property, and the new accessor hides Control.Background so
        /// bindings target this registration.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = Panel.BackgroundProperty.AddOwner(typeof(ScreenshotDragView));
        public new Brush Background
        {
            get
            {
                Brush brush = (Brush)GetValue(BackgroundProperty);
                return brush;
            }

            set
            {
                SetValue(BackgroundProperty, value); return;
            }
        }

        private void Grid_PreviewMouseMove(object sender, MouseButtonEventArgs e)
        {
            try
            {
                dragstart = e.GetPosition(null);
                // Sizes are truncated to whole pixels at 96 DPI.
                RenderTargetBitmap bitmap = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(this);
                ImageBrush brush = new ImageBrush();
                brush.ImageSource = bitmap;
                Image image = new Image();
                image.Source = brush.ImageSource;
                // For example, an 800×450 render gives a 160×90 cursor image.
                image.Height = bitmap.PixelHeight / 5;
                image.Width = bitmap.PixelWidth / 5;
                cursor = global::CursorFactory.FromElement(image);

                Mouse.SetCursor(cursor);
                string header = WinFiApp.ResetLogFolder(false);
                string timestamp = System.DateTime.Now.ToLongDateString() + global::StringTable.aca(1626857115) + DateTime.Now.ToLongTimeString();

                // Each character not allowed in file names, such as the colons of a long time
                // string, becomes '-'.
                timestamp = Path.GetInvalidFileNameChars().Aggregate(timestamp, (name, c) => name.Replace(c, '-'));
                screenshotPath = System.IO.Path.Combine(header, global::StringTable.aca(1626856592) + timestamp + global::StringTable.aca(1626856673));
                var encodeerimg = new PngBitmapEncoder(); encodeerimg.Frames.Add(BitmapFrame.Create(bitmap));
                // Each press writes a new file, and any failure in this handler is silently
                // ignored.
                using (var file = File.Create(screenshotPath)) { encodeerimg.Save(file); }
            }
            catch { }
        }

        private void Grid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point pos = e.GetPosition(null);
                Vector diff = dragstart - pos;
                // Both axes must exceed the system minimum, so a purely horizontal or vertical
                // move never starts a drag.
                if (e.LeftButton == MouseButtonState.Pressed &&
                    Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // FileDrop data is an array of paths, here holding the single snapshot.
                    string[] filepath = new string[1] { screenshotPath };
                    DataObject dataObject = new DataObject(DataFormats.FileDrop, filepath);
                    // DoDragDrop runs synchronously until the drop finishes or is cancelled.
                    DragDrop.DoDragDrop(channelView, dataObject, DragDropEffects.Copy);
                }
            }
            catch { }
        }

        /// <summary>
        /// Forces the inner channel view to re-render.
        /// </summary>
        public void InvalidateChannelView()
        {
            channelView.InvalidateVisual();
        }

        /// <summary>
        /// Calls UpdateRedrawState(false) on the inner channel view.
        /// </summary>
        public void ResetChannelHighlight()
        {
            channelView.UpdateRedrawState(false);
        }

    }
}
