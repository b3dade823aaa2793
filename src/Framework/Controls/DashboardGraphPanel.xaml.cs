/*
 * Lets the user drag a PNG snapshot of this dashboard out as a file, and shows one of four signal
 * graphs. A left-button press renders the panel to a 96-dpi bitmap, turns a one-fifth-size copy of
 * it into the drag cursor, and writes the PNG into the folder from WinFiApp.ResetLogFolder(false),
 * keeping the path in exportFilePath. A later mouse move past the system drag thresholds, with the
 * button still held, offers that path as a file drop. GiveFeedback keeps the snapshot cursor on
 * screen during the drag.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;

namespace Spectrum.Views
{
    public sealed partial class DashboardGraphPanel : UserControl
    {
        /// <summary>
        /// Source tag passed to WinFiApp.LogException so that logged errors name this file.
        /// </summary>
        private static string logSource = "Framework/Controls/DashboardGraphPanel.xaml.cs";
        /// <summary>
        /// Press position in window coordinates, from GetPosition(null); MouseMove measures the
        /// drag distance from this point.
        /// </summary>
        private Point dragStartPoint;
        /// <summary>
        /// Snapshot cursor built on each press and applied again in GiveFeedback during the drag;
        /// it stays null until the first press.
        /// </summary>
        private Cursor dragCursor = null;
        /// <summary>
        /// PNG path written on the last press and offered by MouseMove as the dropped file;
        /// GiveFeedback clears it when the drag effect is neither Copy nor None.
        /// </summary>
        private string exportFilePath = string.Empty;

        public DashboardGraphPanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the named GraphGridSignal elements exist
            // before their DataContext and Visibility are set.
            ApplySignalVisibility();

            MouseMove += Panel_MouseMove;
            MouseLeftButtonDown += Panel_MouseLeftButtonDown;
            GiveFeedback += Panel_GiveFeedback;
        }

        /// <summary>
        /// AddOwner reuses Panel.BackgroundProperty for this type, so the Background property below
        /// reads and writes that shared property on this control.
        /// </summary>
        public static readonly DependencyProperty ViewBackgroundProperty = Panel.BackgroundProperty.AddOwner(typeof(DashboardGraphPanel));
        public Brush Background
        {
            get => (Brush)this.GetValue(ViewBackgroundProperty);
            set => this.SetValue(ViewBackgroundProperty, value);
        }

        #region Implements Drag & Drop export as PNG.
        private void Panel_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                // Copy is the only effect the drag allows, and None is reported over places that
                // refuse the drop; in both cases the snapshot cursor is shown.
                if (e.Effects == DragDropEffects.Copy || e.Effects == DragDropEffects.None)
                {
                    Mouse.SetCursor(dragCursor);
                }
                else
                {
                    exportFilePath = string.Empty;
                }
                // Stops further routing once the cursor has been chosen.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void Panel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try // try/catch , in case of exception.
            {
                dragStartPoint = e.GetPosition(null);

                // Encode visual (Dashboard) to PNG.
                RenderTargetBitmap RenderBitmap = new RenderTargetBitmap((int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Pbgra32);
                // Draws the control at its ActualWidth by ActualHeight; an 800x600 panel gives an
                // 800x600 Pbgra32 bitmap, one pixel per device-independent unit at 96 dpi.
                RenderBitmap.Render(this);
                ImageBrush VisualAsBrush = new ImageBrush();
                VisualAsBrush.ImageSource = RenderBitmap;

                // Saving cursor as the image.
                Image CursorImage = new Image { Source = VisualAsBrush.ImageSource };
                // The cursor image is one fifth of the snapshot, so 800x600 becomes 160x120;
                // integer division drops any remainder.
                CursorImage.Height = (RenderBitmap.PixelHeight / 5);
                CursorImage.Width = (RenderBitmap.PixelWidth / 5);
                // The scaled image becomes the cursor that is kept for GiveFeedback to reuse.
                dragCursor = CursorFactory.FromElement(CursorImage);
                Mouse.SetCursor(dragCursor);

                // File name and path.
                string NewFilePath = WinFiApp.ResetLogFolder(false);
                // Long date and time strings depend on the current culture and may hold characters
                // such as ':', so the next line removes every invalid file-name character.
                string NewFileName = DateTime.Now.ToLongDateString() + " - " + DateTime.Now.ToLongTimeString();
                NewFileName = Path.GetInvalidFileNameChars().Aggregate(NewFileName, (name, c) => name.Replace(c.ToString(), ""));
                exportFilePath = Path.Combine(NewFilePath, "Dashboard - " + NewFileName + ".png");

                // Encoding and saving to local app path.
                PngBitmapEncoder PngEncoder = new PngBitmapEncoder();
                PngEncoder.Frames.Add(BitmapFrame.Create(RenderBitmap));
                // The file is written on every press, even when no drag follows. Names are precise
                // to the second, so a second press in the same second gives the same name, and
                // File.Create overwrites that file.
                using (Stream ExportFileStream = File.Create(exportFilePath)) PngEncoder.Save(ExportFileStream);
            }
            catch
            {
            }
        }

        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point point = e.GetPosition(null);
                Vector diff = dragStartPoint - point;
                // Both axes must pass their system minimum; a purely horizontal move leaves diff.Y
                // at 0 and starts no drag.
                if (e.LeftButton == MouseButtonState.Pressed &&
                    Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Initialize the drag & drop operation.
                    string[] items = { exportFilePath };
                    // FileDrop with a one-element array hands drop targets the saved PNG as a
                    // file.
                    DataObject DragPNG = new DataObject(DataFormats.FileDrop, items);
                    // Starts the drag from the scanner element, allowing Copy only; the call
                    // returns when the drop ends or is cancelled.
                    DragDrop.DoDragDrop(scanner, DragPNG, DragDropEffects.Copy); 
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Start and stop are both passed on to the scanner element.
        /// </summary>
        public void StartScanning() => scanner.RefreshIfEnabled();
        public void StopScanning() => scanner.RequestRefresh(false);

        public void ApplySignalVisibility()
        {
            // All four grids share the runtime context as their DataContext.
            GraphGridSignal0.DataContext = GraphGridSignal1.DataContext = GraphGridSignal2.DataContext = GraphGridSignal3.DataContext = WinFiApp.GetRuntimeContext();
            // All grids are collapsed first so that at most one is shown; a SignalType outside 0
            // to 3 leaves all four collapsed.
            GraphGridSignal0.Visibility = GraphGridSignal1.Visibility = GraphGridSignal2.Visibility = GraphGridSignal3.Visibility = Visibility.Collapsed;

            // Dashboard signal Type.
            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType == 0) GraphGridSignal0.Visibility = Visibility.Visible;
            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType == 1) GraphGridSignal1.Visibility = Visibility.Visible;
            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType == 2) GraphGridSignal2.Visibility = Visibility.Visible;
            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType == 3) GraphGridSignal3.Visibility = Visibility.Visible;
        }
    }
}
