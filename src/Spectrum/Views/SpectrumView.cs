/*
 * Draws a 3D spectrum in a Helix viewport, lets the user pick a network by clicking its mesh, and
 * lets them drag a PNG screenshot out as a file. BuildScene sets up the lights, floor and camera
 * and hooks the viewport click. RedrawSpectrum is reached from RefreshView, ResetSpectrum and size
 * changes, and rebuilds the layout, graph and floor under a reentrancy flag. A mouse-down writes a
 * screenshot and stores its path; StartFileDrag then offers that path once the mouse moves far
 * enough, and drag feedback either restores the cursor or clears the path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Spectrum.Views
{
	public sealed partial class SpectrumView : UserControl
	{
		/// <summary>
		/// Maps each channel number to its frequency plus numbered spans. Key 1 is always the
		/// channel's own frequency on both bounds, and keys 2 onward follow the spans in the order
		/// given. For example, 189 gets key 1 = 6895/6895 and key 2 = 6875/6895, while 233 gets key
		/// 1 only.
		/// </summary>
		private Dictionary<int, ChannelInfo> BuildBandTable()
		{
			Dictionary<int, ChannelInfo> dictionary = new Dictionary<int, ChannelInfo>();

			// Each span array is read as a pair: element 0 becomes the horizontal value and
			// element 1 the vertical one.
			void AddChannel(int channel, int frequency, params int[][] spans)
			{
				ChannelInfo info = new ChannelInfo();
				info.SetVisible(true);
				info.SetFrequency(frequency);
				info.Width = new Dictionary<int, Dimensions>();
				Dimensions primary = new Dimensions();
				primary.Horizontal(info.GetFrequency());
				primary.Vertical(info.GetFrequency());
				info.Width.Add(1, primary);
				for (int i = 0; i < spans.Length; i++)
				{
					Dimensions span = new Dimensions();
					span.Horizontal(spans[i][0]);
					span.Vertical(spans[i][1]);
					info.Width.Add(i + 2, span);
				}
				// Dictionary.Add throws if a channel number is repeated.
				dictionary.Add(channel, info);
			}

			AddChannel(189, 6895, new[] { 6875, 6895 }, new[] { 6835, 6895 }, new[] { 6755, 6895 });
			AddChannel(193, 6915, new[] { 6915, 6935 }, new[] { 6915, 6975 }, new[] { 6915, 7055 });
			AddChannel(197, 6935, new[] { 6915, 6935 }, new[] { 6915, 6975 }, new[] { 6915, 7055 });
			AddChannel(201, 6955, new[] { 6955, 6975 }, new[] { 6915, 6975 }, new[] { 6915, 7055 });
			AddChannel(205, 6975, new[] { 6955, 6975 }, new[] { 6915, 6975 }, new[] { 6915, 7055 });
			AddChannel(209, 6995, new[] { 6995, 7015 }, new[] { 6995, 7055 }, new[] { 6915, 7055 });
			AddChannel(213, 7015, new[] { 6995, 7015 }, new[] { 6995, 7055 }, new[] { 6915, 7055 });
			AddChannel(217, 7035, new[] { 7035, 7055 }, new[] { 6995, 7055 }, new[] { 6915, 7055 });
			AddChannel(221, 7055, new[] { 7035, 7055 }, new[] { 6995, 7055 }, new[] { 6915, 7055 });
			AddChannel(225, 7075, new[] { 7075, 7095 });
			AddChannel(229, 7095, new[] { 7075, 7095 });
			AddChannel(233, 7115);
			return dictionary;
		}

		/// <summary>
		/// Selects the record whose mesh was clicked. A visual named "p12" selects index 12.
		/// </summary>
		private void HandleViewportClick(object sender, MouseButtonEventArgs e)
		{
			try
			{
				this.isRefreshing = true;
				this.dragStartPoint = e.GetPosition(null);
				Point position = e.GetPosition(this.Viewport);
				new PointHitTestParameters(position);
				HitTestResult hitTestResult = VisualTreeHelper.HitTest(this.Viewport, position);
				if (hitTestResult is RayMeshGeometry3DHitTestResult)
				{
					string text = AttachedProperties.GetName(((RayMeshGeometry3DHitTestResult)hitTestResult).VisualHit);
					// Every "p" is stripped before parsing, so a name that is not digits once the
					// p's are removed throws. The empty catch then swallows it and leaves
					// isRefreshing set.
					if (text != null && text.Contains("p"))
					{
						int num = int.Parse(text.Replace("p", string.Empty));
						// An index of 0 is ignored.
						if (num != 0)
						{
							AnalyzerPage.SelectRecordByIndex(num);
							this.ResetSpectrum(false);
							e.Handled = true;
						}
					}
				}
				this.isRefreshing = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Setting Handled keeps WPF from replacing the cursor chosen here.
		/// </summary>
		private void UpdateDragCursor(object sender, GiveFeedbackEventArgs e)
		{
			try
			{
				if (e.Effects == DragDropEffects.Copy || e.Effects == DragDropEffects.None)
				{
					Mouse.SetCursor(this.defaultCursor);
				}
				else
				{
					// Any effect other than Copy or None drops the stored export path.
					this.exportPath = string.Empty;
				}
				e.Handled = true;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(SpectrumView.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Renders the whole control to a PNG in the log folder and keeps its path for
		/// StartFileDrag. Nothing is written while isRefreshing is set.
		/// </summary>
		private void ExportScreenshot(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (!this.isRefreshing)
				{
					// Clearing the cursor makes StartFileDrag build a new one from this capture's
					// preview.
					this.defaultCursor = null;
					this.dragStartPoint = e.GetPosition(null);
					// The size is truncated to whole pixels at 96 DPI.
					RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)this.ActualWidth, (int)this.ActualHeight, 96.0, 96.0, PixelFormats.Pbgra32);
					renderTargetBitmap.Render(this);
					ImageBrush imageBrush = new ImageBrush();
					imageBrush.ImageSource = renderTargetBitmap;
					this.dragPreview = new Image();
					this.dragPreview.Source = imageBrush.ImageSource;
					// The preview is one fifth of the capture, so an 800x500 render gives a
					// 160x100 preview.
					this.dragPreview.Height = renderTargetBitmap.PixelHeight / 5;
					this.dragPreview.Width = renderTargetBitmap.PixelWidth / 5;
					string text = WinFiApp.ResetLogFolder(false);
					string text2 = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
					// The timestamp follows the current culture; characters that are invalid in
					// file names are removed so that Path.Combine and File.Create accept it.
					text2 = Path.GetInvalidFileNameChars().Aggregate(text2, (string current, char invalid) => current.Replace(invalid.ToString(CultureInfo.InvariantCulture), string.Empty));
					this.exportPath = Path.Combine(text, "NW3D Desktop 3D " + text2 + ".png");
					PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
					pngBitmapEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
					using (Stream stream = File.Create(this.exportPath))
					{
						pngBitmapEncoder.Save(stream);
					}
				}
				this.isRefreshing = false;
			}
			catch
			{
			}
		}

		private void StartFileDrag(object sender, MouseEventArgs e)
		{
			try
			{
				Point position = e.GetPosition(null);
				Vector vector = this.dragStartPoint - position;
				// The drag starts only after a move of more than 100 units on either axis from the
				// mouse-down point, measured relative to the window.
				if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(vector.X) > 100.0 || Math.Abs(vector.Y) > 100.0))
				{
					if (this.defaultCursor == null)
					{
						// The cursor is built only once per capture, because it is reset to null
						// in ExportScreenshot.
						this.defaultCursor = CursorFactory.FromElement(this.dragPreview);
						Mouse.SetCursor(this.defaultCursor);
					}
					string[] array = new string[]
					{
						this.exportPath
					};
					DataObject dataObject = new DataObject(DataFormats.FileDrop, array);
					DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Copy);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Replaces the bound model list and adds the ambient light, a spot light and the floor.
		/// </summary>
		private void BuildScene()
		{
			this.LayoutGrid.DataContext = this.models;
			this.models.List = new ObservableCollection<ModelVisual3D>();
			ModelVisual3D modelVisual3D = new ModelVisual3D();
			modelVisual3D.Content = new AmbientLight(Colors.White);
			AttachedProperties.SetName(modelVisual3D, "A");
			this.models.List.Add(modelVisual3D);
			ModelVisual3D modelVisual3D2 = new ModelVisual3D();
			// The spot light takes the camera's position and direction before the lines below move
			// the camera.
			modelVisual3D2.Content = new SpotLight(Colors.White, this.Viewport.Camera.Position, this.Viewport.Camera.LookDirection, 90.0, 90.0);
			AttachedProperties.SetName(modelVisual3D2, "SL");
			this.models.List.Add(modelVisual3D2);
			this.models.List.Add(this.floor);
			this.Viewport.Camera.LookDirection = new Vector3D(-25.0, 0.0, 0.0);
			this.Viewport.Camera.UpDirection = new Vector3D(0.0, 0.0, 1.0);
			// The camera sits at (25,0,1) looking down -X, with +Z up.
			this.Viewport.Camera.Position = new Point3D(25.0, 0.0, 1.0);
			this.Viewport.MouseDown += this.HandleViewportClick;
		}

		public void RefreshView()
		{
			// Passing ready = true means the layout branch in RedrawSpectrum always runs.
			if (MainWindow2.IsReady && SpectrumSettingsPage.IsGraphVisible())
			{
				this.RedrawSpectrum(true, false);
			}
		}

		public void ResetSpectrum(bool force)
		{
			// Because && binds tighter than ||, force alone bypasses the readiness and visibility
			// checks.
			if (MainWindow2.IsReady && SpectrumSettingsPage.IsGraphVisible() || force)
			{
				this.bandBrush1 = null;
				this.bandBrush2 = null;
				this.bandBrush3 = null;
				this.bandBrush4 = null;
				this.bandBrush5 = null;
				this.bandBrush6 = null;
				this.bandBrush7 = null;
				this.bandBrush8 = null;
				this.bandBrush9 = null;
				this.bandBrush10 = null;
				this.channelBrush7 = null;
				this.channelBrush8 = null;
				this.channelBrush9 = null;
				this.channelBrush10 = null;
				// A -1 by -1 size matches no rendered size.
				this.lastSize = new CanvasSize
				{
					Width = -1.0,
					Height = -1.0
				};
				this.RedrawSpectrum(true, true);
			}
		}

		/// <summary>
		/// The base implementation is not called.
		/// </summary>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			this.RedrawSpectrum(MainWindow2.IsReady, SpectrumSettingsPage.IsGraphVisible());
		}

		/// <summary>
		/// The layout is rebuilt when either flag is true. isDragging acts as a reentrancy guard,
		/// so nested calls are dropped.
		/// </summary>
		public void RedrawSpectrum(bool ready, bool visible)
		{
			try
			{
				if (!this.isDragging)
				{
					this.isDragging = true;
					this.MetricIndex = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.SignalType;
					this.GeometryRevision = this.CountVisibleNetworks();
					if (ready || visible)
					{
						this.UpdateGraphLayout(ready, visible);
						this.UpdateGraph();
						this.ApplyToFloor();
					}
					this.isDragging = false;
				}
			}
			catch
			{
				// Clears the guard after a failure so that later redraws are not blocked.
				this.isDragging = false;
			}
		}
	}
}
