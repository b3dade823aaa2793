/*
 * Renders a WPF chart of one signal metric over the most recent samples. The metric is chosen by
 * the dashboard graph settings, sample times come from AnalyzerPage.LastSeenTimes, and values come
 * from the runtime network's History table for that metric. OnRender draws only when the window is
 * ready and the diagnostics gate is open, or when a refresh was forced. DrawGraph then recomputes
 * the plot box and vertical scale into instance fields and draws three layers in order: the
 * threshold-colored area under the curve, timestamp labels with marker dots and lines along the
 * bottom, and value labels above the curve. Reset notifications from the app come back through the
 * dispatcher as forced refreshes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Spectrum.Views
{
	public sealed class SignalHistoryGraph : FrameworkElement
	{
		/// <summary>
		/// Metric indices 0 to 3 select the settings value, the History table read by the drawing
		/// methods and the threshold set used for colors.
		/// </summary>
		private const int RssiGraph = 0; 

		private const int SnrGraph = 1; 

		private const int QualityGraph = 2; 

		private const int UtilizationGraph = 3; 

		/// <summary>
		/// Registering for the app's reset notification makes each instance re-render with force
		/// after a reset. Force skips the gate checks in RequestRefresh and OnRender, but DrawGraph
		/// still requires MainWindow2.IsReady.
		/// </summary>
		public SignalHistoryGraph()
		{
			WinFiApp.AddResetRequested(OnResetRequested);
		}

		/// <summary>
		/// Sharing Panel.BackgroundProperty makes this behave like a panel's Background. The brush
		/// clears the whole control and also masks the part of the plot above the curve.
		/// </summary>
		public static readonly DependencyProperty SignalBackgroundProperty = Panel.BackgroundProperty.AddOwner(typeof(SignalHistoryGraph));

		/// <summary>
		/// These starting margins hold only until the first DrawGraph, which sets top 25, bottom
		/// 20, and left and right 2 on every pass.
		/// </summary>
		private double topMargin = 5; 

		private double bottomMargin = 10; 

		/// <summary>
		/// Set by RequestRefresh so one render runs even when the window isn't ready or the gate is
		/// closed. OnRender clears it after every pass, whether or not anything was drawn.
		/// </summary>
		private bool forceRender = false; 

		/// <summary>
		/// Created on the first draw from WinFiApp.BorderBrush at 0.2 thickness and then reused. It
		/// outlines the marker dots and strokes the vertical marker lines.
		/// </summary>
		private Pen markerPen; 

		private double leftMargin = 0; 

		private double rightMargin = 0; 

		/// <summary>
		/// Stops a nested OnRender from drawing while a pass is in progress. The catch in OnRender
		/// clears it so that one failed pass doesn't block later ones.
		/// </summary>
		private bool isRendering = false; 

		/// <summary>
		/// -1 never equals a real count, so the first draw always records the sample count.
		/// </summary>
		private int lastPointCount = -1; 

		/// <summary>
		/// Multiplied by ten, this gives the number of value units spanning the plot height: 100
		/// for RSSI, quality and utilization, and 80 for SNR.
		/// </summary>
		private int scaleDivisor = 10; 

		/// <summary>
		/// Plot box in device-independent pixels, rebuilt from ActualWidth, ActualHeight and the
		/// margins on each DrawGraph.
		/// </summary>
		private double plotWidth = 0; 

		private double plotTop = 0; 

		private double plotBottom = 0; 

		private double plotLeft = 0; 

		private double plotRight = 0; 

		/// <summary>
		/// Metric index read from settings on each draw. It also indexes History and the threshold
		/// tables.
		/// </summary>
		private int signalType = -1; 

		private int lastSignalType = -1; 

		/// <summary>
		/// Size of the sample window. DrawGraph sets it to 30, and IsWithinWindow drops samples
		/// beyond it.
		/// </summary>
		private int maxPoints = -1; 

		private bool needsRebuild = true; 

		/// <summary>
		/// These lists are replaced on every draw. Each method collects text and lines during its
		/// loop and draws them afterwards, so they land on top of the dots drawn in the loop.
		/// </summary>
		private List<TextPlacement> labels = new List<TextPlacement>(); 

		private List<PenSegment> markerLines = new List<PenSegment>(); 

		private List<TextPlacement> valueLabels = new List<TextPlacement>(); 

		/// <summary>
		/// Posts the forced refresh to the application dispatcher at Background priority instead of
		/// running it inline, so it runs on the UI thread after pending higher-priority work.
		/// </summary>
		private void OnResetRequested()
		{
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background , new Action(RefreshForced));
		}

		public Brush Background {
			get { return (Brush)GetValue(SignalBackgroundProperty); }
			set { SetValue(SignalBackgroundProperty, value); }
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the test is (window ready and gate open) or
		/// force. Storing force in the field carries it into the next OnRender, so a non-forced
		/// call made before that render clears it.
		/// </summary>
		public void RequestRefresh(bool force)
		{
			forceRender = force;
			needsRebuild = true;
			bool i = MainWindow2.IsReady && DiagnosticsGate.IsOpen() || forceRender; 
			if (i)
			{
				InvalidateVisual(); 
			}

		}

		/// <summary>
		/// Same check as a non-forced RequestRefresh, but it leaves forceRender and needsRebuild
		/// untouched, so a pending forced render stays forced.
		/// </summary>
		public void RefreshIfEnabled()
		{
			bool i = MainWindow2.IsReady && DiagnosticsGate.IsOpen(); 
			if (i)
			{
				InvalidateVisual(); 
			}

		}

		/// <summary>
		/// The background fill comes before the gate, so a blocked or failed pass still shows a
		/// plain Background-colored control.
		/// </summary>
		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc); 
			dc.DrawRectangle(Background , null , new Rect(0 , 0 , RenderSize.Width , RenderSize.Height)); 
			try
			{
				if (!isRendering)
				{
					isRendering = true; 
					bool i = MainWindow2.IsReady && DiagnosticsGate.IsOpen() || forceRender; 
					if (i)
					{
						// Without a current network only the background is drawn. The drawing
						// methods read Network without a null check.
						if (WinFiApp.GetRuntimeContext().Network != null)
						{
							DrawGraph(dc); 
						}

					}

					isRendering = false; 
				}

			}

			catch
			{
				// Clearing the guard here keeps a throw from the gate checks or the network lookup
				// from locking out every later render.
				isRendering = false; 
			}

			// A forced render lasts exactly one pass.
			forceRender = false; 
		}

		/// <summary>
		/// Drawing happens only while MainWindow2.IsReady, even for a forced refresh. Any exception
		/// ends the pass silently and keeps whatever was already drawn.
		/// </summary>
		private void DrawGraph(DrawingContext dc)
		{
			try
			{
				topMargin = 25; 
				bottomMargin = 20; 
				leftMargin = 2; 
				rightMargin = 2; 
				if (MainWindow2.IsReady)
				{
					// A change in the sample count, up or down, marks the graph for rebuild.
					if (lastPointCount != AnalyzerPage.LastSeenTimes.Count())
					{
						needsRebuild = true; 
						lastPointCount = AnalyzerPage.LastSeenTimes.Count(); 
					}

					signalType = WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType; 
					maxPoints = 30; 
					// For a 300×200 control: plotWidth 296, plotLeft 2, plotRight 298, plotTop 25,
					// plotBottom 180.
					plotWidth = ActualWidth - leftMargin - rightMargin; 
					plotTop = topMargin; 
					plotBottom = ActualHeight - bottomMargin; 
					plotLeft = leftMargin; 
					plotRight = ActualWidth - rightMargin; 
					// An index outside 0 to 3 leaves scaleDivisor at its previous value.
					if (signalType == RssiGraph)
					{
						scaleDivisor = 10; 
					}

					if (signalType == SnrGraph)
					{
						scaleDivisor = 8; 
					}

					if (signalType == QualityGraph)
					{
						scaleDivisor = 10; 
					}

					if (signalType == UtilizationGraph)
					{
						scaleDivisor = 10; 
					}

					if (markerPen == null)
					{
						markerPen = new Pen(WinFiApp.BorderBrush , 0.2); 
					}

					// The area goes first because its Background-colored mask over the region
					// above the curve would hide any labels or dots drawn before it.
					DrawSignalArea(dc); 
					DrawTimeLabels(dc); 
					DrawValueLabels(dc); 
					if (!needsRebuild)
					{
						needsRebuild = lastSignalType != signalType; 
					}

					lastSignalType = signalType; 
					needsRebuild = false; 
				}

			}

			catch
			{
			}

		}

		/// <summary>
		/// Any index other than 0, 1 or 2 falls through to the utilization brush.
		/// </summary>
		private SolidColorBrush GetSignalBrush(int graphType)
		{
			return graphType == RssiGraph ? WinFiApp.RssiBrush : 
				graphType == SnrGraph ? WinFiApp.SnrBrush : 
					graphType == QualityGraph ? WinFiApp.SignalQualityBrush : 
						WinFiApp.ChannelUtilizationBrush; 
		}

		/// <summary>
		/// Puts a dot on the baseline for each windowed sample, evenly spaced in time order. It
		/// adds a vertical line up to the sample's height for non-baseline values, and a timestamp
		/// label wherever it fits without overlapping the previous label.
		/// </summary>
		private void DrawTimeLabels(DrawingContext dc)
		{
			try
			{
				labels = new List<TextPlacement>(); 
				markerLines = new List<PenSegment>(); 
				if (labels.Count() < 1)
				{
					if (AnalyzerPage.LastSeenTimes.Count() > 0)
					{
						var labelSpacing = 5D; 
						// pointSpan is the number of gaps between windowed samples, min(count, 30)
						// − 1: 12 samples give 11 gaps of plotWidth/11. With a single sample it is
						// 0, so that case centers its label instead of using the spacing.
						double pointSpan = AnalyzerPage.LastSeenTimes.Count() < maxPoints ? AnalyzerPage.LastSeenTimes.Count() : maxPoints; 
						pointSpan--; 
						if (pointSpan > 0f || AnalyzerPage.LastSeenTimes.Count() == 1)
						{
							var maxMarker = 0; 
							var labelX = 1D; 
							var maxGraphOption = 0D; 
							// Samples are visited in timestamp order, so maxMarker, the loop
							// index, places them left to right.
							foreach (var point in AnalyzerPage.LastSeenTimes.OrderBy(x => x.Value).Where(IsLabelPoint))
							{
								var value = 0; 
								// A sample with no recorded value keeps 0, and negative
								// utilization readings are clamped to 0.
								if (WinFiApp.GetRuntimeContext().Network.History != null && WinFiApp.GetRuntimeContext().Network.History[signalType].ContainsKey(point.Value))
								{
									value = WinFiApp.GetRuntimeContext().Network.History[signalType][point.Value]; 
									if (signalType == UtilizationGraph)
									{
										value = ClampToZero(value); 
									}

								}

								// SNR, quality and utilization are inverted so that the height
								// formula, which uses 100 − |value|, yields the raw reading: raw
								// SNR 30 becomes 70, and 100 − 70 = 30 units up. RSSI keeps its
								// sign, so −60 plots 40 units up.
								if (signalType == SnrGraph)
								{
									value = 100 - value; 
								}

								if (signalType == QualityGraph)
								{
									value = 100 - value; 
								}

								if (signalType == UtilizationGraph)
								{
									value = 100 - value; 
								}

								// The format string, culture name and typeface name all come from
								// the app's string table.
								var text = string.Format(StringTable.Get(1626850029) , point.Value); 
								var formattedText = new FormattedText(text , CultureInfo.GetCultureInfo(StringTable.Get(1626850133)) , FlowDirection.LeftToRight , new Typeface(StringTable.Get(1626850209)) , 12 , WinFiApp.BorderBrush); 
								formattedText.SetFontWeight(FontWeights.Normal); 
								if (AnalyzerPage.LastSeenTimes.Count() == 1)
								{
									labelX = plotLeft + (plotRight - plotLeft) / 2; 
								}
								else
								{
									// Centers the label on the sample's x, which is leftMargin +
									// index × spacing, by subtracting half the text width.
									labelX = leftMargin + maxMarker * (plotWidth / pointSpan) - formattedText.Width / 2; 
								}

								// maxGraphOption is the right edge of the last placed label plus 5
								// px, and a label starting before it is skipped while its dot and
								// line still draw. With 20-px labels and 10-px spacing, labels
								// would start at −8, 2, 12, 22. After the first one (edge 17), the
								// next placed is at 22, so every third sample gets a label.
								if (maxGraphOption == 0f || maxGraphOption <= labelX)
								{
									var labelLeft = (int) labelX; 
									// Keeps the label inside the control: at least 3 px from the
									// left and ending no further right than plotRight.
									if (labelLeft < 3)
									{
										labelLeft = 3; 
									}

									if (labelLeft + formattedText.Width > plotRight)
									{
										labelLeft = (int) (plotRight - formattedText.Width - 0); 
									}

									var label = new TextPlacement(){Text = formattedText}; 
									label.SetAnchor(new Point(labelLeft , plotBottom + 5)); 
									label.SetOffset(new Point(labelLeft , plotBottom + 5)); 
									labels.Add(label); 
									maxGraphOption = labelX + formattedText.Width + labelSpacing; 
								}

								if (labelX + formattedText.Width / 2 != plotRight)
								{
									// Same height mapping as the area curve: plotBottom −
									// (plotBottom − plotTop)/(scaleDivisor × 10) × (100 −
									// |value|). With top 25, bottom 180 and RSSI −60, that is 180
									// − 1.55 × 40 = 118.
									int markerTop = (int) (plotBottom - (plotBottom - plotTop) / (scaleDivisor * 10) * (100 - Math.Abs(value))); 
									// A line is added only when RSSI is negative, raw SNR or
									// utilization isn't 100, or raw quality isn't 0. It runs from
									// the sample's height down to the baseline at the dot's x.
									if (signalType == RssiGraph && value < 0 || signalType == SnrGraph && value != 0 || signalType == QualityGraph && value != 100 || signalType == UtilizationGraph && value != 0)
									{
										var line = new PenSegment(); 
										line.SetStartPoint(new Point( (int) (labelX + formattedText.Width / 2) , markerTop)); 
										line.SetEndPoint(new Point( (int) (labelX + formattedText.Width / 2) , plotBottom)); 
										markerLines.Add(line); 
									}

								}

								// The dot is drawn even when the sample's label was skipped.
								dc.DrawEllipse(WinFiApp.BorderBrush , markerPen , new Point(labelX + formattedText.Width / 2 , plotBottom) , 3 , 3); 
								maxMarker++; 
							}

						}

					}

				}

				foreach (var line in markerLines)
				{
					dc.DrawLine(markerPen , line.GetStartPoint() , line.GetEndPoint()); 
				}

				foreach (var graphOption in labels)
				{
					dc.DrawText(graphOption.Text , graphOption.GetAnchor()); 
				}

			}

			catch
			{
			}

		}

		/// <summary>
		/// Uses the same spacing and overlap rule as DrawTimeLabels, but places the value as 14-pt
		/// text above each sample's point on the curve, with a dot on the curve itself. Samples
		/// whose shown value is 0 get neither dot nor label, yet still advance the index, so the
		/// others stay aligned with the area curve.
		/// </summary>
		private void DrawValueLabels(DrawingContext dc)
		{
			try
			{
				valueLabels = new List<TextPlacement>(); 
				if (valueLabels.Count() < 1)
				{
					if (AnalyzerPage.LastSeenTimes.Count() > 0)
					{
						var labelSpacing = 5D; 
						double pointSpan = AnalyzerPage.LastSeenTimes.Count() < maxPoints ? AnalyzerPage.LastSeenTimes.Count() : maxPoints; 
						pointSpan--; 
						if (pointSpan > 0f || AnalyzerPage.LastSeenTimes.Count() == 1)
						{
							var maxMarker = 0; 
							var labelX = 1D; 
							var maxGraphOption = 0D; 
							foreach (var point in AnalyzerPage.LastSeenTimes.OrderBy(x => x.Value).Where(IsValuePoint))
							{
								var value = 0; 
								if (WinFiApp.GetRuntimeContext().Network.History != null && WinFiApp.GetRuntimeContext().Network.History[signalType].ContainsKey(point.Value))
								{
									value = WinFiApp.GetRuntimeContext().Network.History[signalType][point.Value]; 
									if (signalType == UtilizationGraph)
									{
										value = ClampToZero(value); 
									}

								}

								if (signalType == SnrGraph)
								{
									value = 100 - value; 
								}

								if (signalType == QualityGraph)
								{
									value = 100 - value; 
								}

								if (signalType == UtilizationGraph)
								{
									value = 100 - value; 
								}

								// The height uses the inverted value, and the inversions below
								// undo it so the text shows the stored reading (clamped at 0 for
								// utilization).
								var lineHeight = (int) (plotBottom - (plotBottom - plotTop) / (scaleDivisor * 10) * (100 - Math.Abs(value))); 
								if (signalType == SnrGraph)
								{
									value = 100 - value; 
								}

								if (signalType == QualityGraph)
								{
									value = 100 - value; 
								}

								if (signalType == UtilizationGraph)
								{
									value = 100 - value; 
								}

								if (value != 0)
								{
									var formattedText = new FormattedText(value.ToString() , CultureInfo.GetCultureInfo(StringTable.Get(1626850133)) , FlowDirection.LeftToRight , new Typeface(StringTable.Get(1626850209)) , 14 , WinFiApp.BorderBrush); 
									formattedText.SetFontWeight(FontWeights.Normal); 
									if (AnalyzerPage.LastSeenTimes.Count() == 1)
									{
										labelX = plotLeft + (plotRight - plotLeft) / 2 + formattedText.Width / 2; 
									}
									else
									{
										labelX = leftMargin + maxMarker * (plotWidth / pointSpan) - formattedText.Width / 2; 
									}

									if (maxGraphOption == 0 || maxGraphOption <= labelX)
									{
										var labelLeft = (int) labelX; 
										if (labelLeft < 3)
										{
											labelLeft = 3; 
										}

										if (labelLeft + formattedText.Width > plotRight)
										{
											labelLeft = (int) (plotRight - formattedText.Width - 0); 
										}

										var label = new TextPlacement(){Text = formattedText}; 
										// The label's top is the point's y minus the text height
										// minus 4, which puts it just above the point.
										label.SetAnchor(new Point(labelLeft , lineHeight - formattedText.Height - 4)); 
										label.SetOffset(new Point(labelLeft , lineHeight - formattedText.Height - 4)); 
										valueLabels.Add(label); 
										maxGraphOption = labelX + formattedText.Width + labelSpacing; 
									}

									dc.DrawEllipse(WinFiApp.BorderBrush , markerPen , new Point((labelX + formattedText.Width / 2) , lineHeight) , 3 , 3); 
								}

								maxMarker++; 
							}

						}

					}

				}

				foreach (var graphOption in valueLabels)
				{
					dc.DrawText(graphOption.Text , graphOption.GetAnchor()); 
				}

			}

			catch
			{
			}

		}

		/// <summary>
		/// Draws the threshold gradient over the whole plot and the metric's line through the
		/// windowed samples. It then masks everything above the line with Background, so the
		/// gradient shows only beneath the curve. Nothing is drawn when History is null or the
		/// metric's table is empty.
		/// </summary>
		private void DrawSignalArea(DrawingContext dc)
		{
			try
			{
				if (WinFiApp.GetRuntimeContext().Network.History != null && WinFiApp.GetRuntimeContext().Network.History[signalType].Count() > 0)
				{
					double pointSpan = AnalyzerPage.LastSeenTimes.Count() < maxPoints ? AnalyzerPage.LastSeenTimes.Count() : maxPoints; 
					pointSpan--; 
					// Value used when a sample time has no recorded reading, and it lands on the
					// baseline for every metric. RSSI 100 gives 100 − 100 = 0 units, and 0 for the
					// others inverts to 100, which also gives 0 units.
					var defaultValue = 0; 
					if (signalType == RssiGraph)
					{
						defaultValue = 100; 
					}

					if (signalType == SnrGraph)
					{
						defaultValue = 0; 
					}

					if (signalType == QualityGraph)
					{
						defaultValue = 0; 
					}

					if (signalType == UtilizationGraph)
					{
						defaultValue = 0; 
					}

					var lineBrush = GetSignalBrush(signalType); 
					// An opaque copy of the metric's brush color, stroked 2 px wide for the curve
					// and the baseline.
					var fillBrush = new SolidColorBrush(Color.FromArgb(255, lineBrush.Color.R , lineBrush.Color.G , lineBrush.Color.B)); 
					var pen2 = new Pen(fillBrush , 2); 
					var graphX = 0; 
					var missingAreaX = 0D; 
					var lastHeight = 0D; 
					if (AnalyzerPage.LastSeenTimes.Count() > 0)
					{
						var grad = CreateThresholdGradient(signalType); 
						grad.Opacity = 0.5; 
						// The gradient rectangle overhangs the plot by 5 px on each side and is
						// drawn at half opacity.
						dc.DrawRectangle(grad , null , new Rect(plotLeft - 5 , plotTop , plotWidth + 10 , plotBottom - plotTop)); 
						var isFirstPoint = true; 
						var lastPoint = new Point(-1 , -1); 
						// The mask starts bottom-left, follows the curve 2 px above it, climbs to
						// the top edge and returns along the top; closing it makes a region over
						// the plot above the curve. Lifting it by 2 px keeps the mask off the 2-px
						// line, which spans 1 px either side of each point.
						var fillFigure = new PathFigure(){StartPoint = new Point(plotLeft , plotBottom) , IsClosed = true}; 
						// A single sample can't form a segment, so it becomes a horizontal line
						// across the full plot width at its height.
						if (AnalyzerPage.LastSeenTimes.Count() == 1)
						{
							var point = AnalyzerPage.LastSeenTimes.ElementAt(0); 
							var pointValue = defaultValue; 
							if (WinFiApp.GetRuntimeContext().Network.History[signalType].ContainsKey(point.Value))
							{
								pointValue = WinFiApp.GetRuntimeContext().Network.History[signalType][point.Value]; 
								if (signalType == UtilizationGraph)
								{
									pointValue = ClampToZero(pointValue); 
								}

							}

							if (signalType == SnrGraph)
							{
								pointValue = 100 - pointValue; 
							}

							if (signalType == QualityGraph)
							{
								pointValue = 100 - pointValue; 
							}

							if (signalType == UtilizationGraph)
							{
								pointValue = 100 - pointValue; 
							}

							missingAreaX = leftMargin + graphX * (plotWidth / pointSpan); 
							lastHeight = plotBottom - (plotBottom - plotTop) / (scaleDivisor * 10) * (100 - Math.Abs(pointValue)); 
							dc.DrawLine(pen2 , new Point(plotLeft , lastHeight - 2) , new Point(plotRight , lastHeight - 2)); 
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotLeft , lastHeight - 2) , IsStroked = true , IsSmoothJoin = false}); 
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotRight , lastHeight - 2) , IsStroked = true , IsSmoothJoin = false}); 
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotRight + 10 , plotTop) , IsStroked = true , IsSmoothJoin = false}); 
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotLeft - 5 , plotTop) , IsStroked = true , IsSmoothJoin = false}); 
						}
						else
						{
							foreach (var point in AnalyzerPage.LastSeenTimes.OrderBy(x => x.Value).Where(IsAreaPoint))
							{
								var pointValue = defaultValue; 
								if (WinFiApp.GetRuntimeContext().Network.History[signalType].ContainsKey(point.Value))
								{
									pointValue = WinFiApp.GetRuntimeContext().Network.History[signalType][point.Value]; 
									if (signalType == UtilizationGraph)
									{
										pointValue = ClampToZero(pointValue); 
									}

								}

								if (signalType == SnrGraph)
								{
									pointValue = 100 - pointValue; 
								}

								if (signalType == QualityGraph)
								{
									pointValue = 100 - pointValue; 
								}

								if (signalType == UtilizationGraph)
								{
									pointValue = 100 - pointValue; 
								}

								missingAreaX = leftMargin + graphX * (plotWidth / pointSpan); 
								lastHeight = plotBottom - (plotBottom - plotTop) / (scaleDivisor * 10) * (100 - Math.Abs(pointValue)); 
								// On the first sample lastPoint is set to that sample, so the
								// first DrawLine has zero length. The mask also gets its left edge
								// up to the curve's starting height.
								if (isFirstPoint)
								{
									lastPoint = new Point(missingAreaX , lastHeight); 
									fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotLeft , lastPoint.Y - 2) , IsStroked = true , IsSmoothJoin = false}); 
									isFirstPoint = false; 
								}

								dc.DrawLine(pen2 , lastPoint , new Point(missingAreaX , lastHeight)); 
								lastPoint = new Point(missingAreaX , lastHeight); 
								fillFigure.Segments.Add(new LineSegment(){Point = new Point(missingAreaX , lastHeight - 2) , IsStroked = true , IsSmoothJoin = false}); 
								graphX++; 
							}

							// Closes the mask past the last sample: up to the top 5 px right of
							// it, then across to 5 px left of the plot.
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(missingAreaX + 5 , plotTop) , IsStroked = true , IsSmoothJoin = false}); 
							fillFigure.Segments.Add(new LineSegment(){Point = new Point(plotLeft - 5 , plotTop) , IsStroked = true , IsSmoothJoin = false}); 
						}

						dc.DrawGeometry(Background , null , new PathGeometry(){Figures = {fillFigure}}); 
						// The baseline is stroked after the mask so it stays visible across the
						// full plot width.
						dc.DrawLine(pen2 , new Point(plotLeft , plotBottom) , new Point(plotRight , plotBottom)); 
					}
					else
					{
						// When there is history but no sample times, a 24-pt message from the
						// string table is centered on the control instead.
						var formattedText = new FormattedText(StringTable.Get(1626850041) , CultureInfo.GetCultureInfo(StringTable.Get(1626850133)) , FlowDirection.LeftToRight , new Typeface(StringTable.Get(1626850209)) , 24 , WinFiApp.BorderBrush); 
						formattedText.SetFontWeight(FontWeights.Normal); 
						dc.DrawText(formattedText , new Point(RenderSize.Width / 2 - formattedText.Width / 2 , RenderSize.Height / 2 - formattedText.Height / 2)); 
					}

				}

			}

			catch
			{
			}

		}

		/// <summary>
		/// Negative readings become 0, and zero or positive ones pass through: −5 gives 0, 7 gives
		/// 7.
		/// </summary>
		public int ClampToZero(int v)
		{
			var returnValue = v < 0 ? 0 : v; 
			return returnValue; 
		}

		/// <summary>
		/// 180 gives π and 90 gives π/2, with single-precision rounding.
		/// </summary>
		public float ToRadians(float degrees)
		{
			var returnValue = degrees * (float)(Math.PI) / 180f; 
			return returnValue; 
		}

		public static Point GetLineSlopeIntercept(Point p1 , Point p2)
		{
			var returnValue = new Point(); 
			var dx = p1.X - p1.Y; 
			var dy = p2.X - p2.Y; 
			var m = dy / dx; 
			var b = p2.X + m * p1.X; 
			returnValue.X = m; 
			returnValue.Y = b; 
			return returnValue; 
		}

		/// <summary>
		/// Takes the acute angle from the absolute offsets, then adds a quadrant offset in screen
		/// coordinates where y grows downward. Up and right keeps 0 to 90, up and left adds 90,
		/// down and left adds 180, and otherwise down adds 270. From (0,0) to (10,10) that is 45 +
		/// 270 = 315.
		/// </summary>
		public static double ComputeAngle(Point point1 , Point point2)
		{
			var dy = Math.Abs(point2.Y - point1.Y); 
			var dx = Math.Abs(point2.X - point1.X); 
			var returnValue = (Math.Atan2(dy , dx) * 180.0 / Math.PI); 
			if (point2.Y > point1.Y)
			{
				if (point2.X < point1.X)
				{
					returnValue += 180.0; 
				}
				else
				{
					returnValue += 270.0; 
				}

			}
			else if (point2.X < point1.X)
			{
				returnValue += 90.0; 
			}

			return returnValue; 
		}

		/// <summary>
		/// Once there are more than maxPoints samples, keeps those whose key is within maxPoints of
		/// the count. With 40 samples and a window of 30, keys 10 and up pass, which for keys 0 to
		/// 39 is thirty samples.
		/// </summary>
		private bool IsWithinWindow(KeyValuePair<int , DateTime> d)
		{
			if (AnalyzerPage.LastSeenTimes.Count() <= maxPoints)
			{
				return true; 
			}
			else if (AnalyzerPage.LastSeenTimes.Count() - d.Key <= maxPoints)
			{
				return true; 
			}
			else
			{
				return false; 
			}

		}

		/// <summary>
		/// Classifies one value against the current display mode's thresholds for the metric picked
		/// by the x key. It returns red, yellow or orange (yellow only for theme 0), green or blue.
		/// A key matching none of the four strings falls back to index 0's thresholds.
		/// </summary>
		private SolidColorBrush GetThresholdBrush(string x , double y)
		{
			SolidColorBrush returnValue; 
			var graphType = 0; 
			if (x == StringTable.Get(1626850057))
			{
				graphType = RssiGraph; 
			}
			else if (x == StringTable.Get(1626850076))
			{
				graphType = SnrGraph; 
			}
			else if (x == StringTable.Get(1626850145))
			{
				graphType = QualityGraph; 
			}
			else if (x == StringTable.Get(1626850162))
			{
				graphType = UtilizationGraph; 
			}

			// Under the first key the value is flipped to 100 − y before any comparison.
			if (x == StringTable.Get(1626850057))
			{
				y = 100 - y; 
			}

			var gs = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Good_Start; 
			var ge = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Good_End; 
			var ws = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Weak_Start; 
			var we = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Weak_End; 
			var ps = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Poor_Start; 
			returnValue = new SolidColorBrush(); 
			// Under the first and fourth keys, a larger y is worse. Above Poor_Start is red,
			// (Weak_Start, Weak_End] is yellow or orange, (Good_Start, Good_End] is green, and
			// anything else is blue.
			if (x == StringTable.Get(1626850057))
			{
				if (y > ps)
				{
					returnValue.Color = Colors.Red; 
				}
				else if (y > ws && y <= we)
				{
					returnValue.Color = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Yellow : Colors.Orange; 
				}
				else if (y > gs && y <= ge)
				{
					returnValue.Color = Colors.Green; 
				}
				else
				{
					returnValue.Color = Colors.Blue; 
				}

			}
			else if (x == StringTable.Get(1626850162))
			{
				if (y > ps)
				{
					returnValue.Color = Colors.Red; 
				}
				else if (y > ws && y <= we)
				{
					returnValue.Color = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Yellow : Colors.Orange; 
				}
				else if (y > gs && y <= ge)
				{
					returnValue.Color = Colors.Green; 
				}
				else
				{
					returnValue.Color = Colors.Blue; 
				}

			}
			else
			{
				// For the other keys the comparisons reverse, so a smaller y is worse. Below
				// Poor_Start is red, [Weak_End, Weak_Start) is yellow or orange, [Good_End,
				// Good_Start) is green, and anything else is blue.
				if (y < ps)
				{
					returnValue.Color = Colors.Red; 
				}
				else if (y < ws && y >= we)
				{
					returnValue.Color = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Yellow : Colors.Orange; 
				}
				else if (y < gs && y >= ge)
				{
					returnValue.Color = Colors.Green; 
				}
				else
				{
					returnValue.Color = Colors.Blue; 
				}

			}

			return returnValue; 
		}

		/// <summary>
		/// Builds the red-to-blue gradient drawn behind the curve from the current profile's
		/// thresholds, scaled from 0–100 to offsets 0–1. Offsets run bottom to top, except for
		/// utilization, which runs top to bottom so red sits at the top.
		/// </summary>
		private LinearGradientBrush CreateThresholdGradient(int graphType)
		{
			LinearGradientBrush returnValue; 
			double excellentStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Good_Start / 100d; 
			double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Weak_Start / 100d; 
			double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[graphType].Poor_Start / 100d; 
			double poorStart; 
			// RSSI fractions are mirrored as 1 − x to match its flipped height scale.
			if (graphType == RssiGraph)
			{
				excellentStart = 1.0 - excellentStart; 
				goodStart = 1.0 - goodStart; 
				weakStart = 1.0 - weakStart; 
			}

			// For utilization the roles shift: poorStart takes the Poor_Start fraction and
			// weakStart takes the Good_Start fraction.
			poorStart = excellentStart; 
			if (graphType == UtilizationGraph)
			{
				poorStart = weakStart; 
				weakStart = excellentStart; 
			}

			returnValue = new LinearGradientBrush(); 
			returnValue.StartPoint = new Point(0.5 , graphType == UtilizationGraph ? 0 : 1); 
			returnValue.EndPoint = new Point(0.5 , graphType == UtilizationGraph ? 1 : 0); 
			// With quality thresholds Good_Start 60, Weak_Start 40 and Poor_Start 20, the
			// fractions are 0.6, 0.4 and 0.2, and poorStart is 0.6. That gives red at 0, yellow at
			// 0.3, green at 0.5, and blue at 0.9 and 1.
			returnValue.GradientStops.Add(new GradientStop(Colors.Red , 0f)); 
			returnValue.GradientStops.Add(new GradientStop(WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Yellow : Colors.Orange , weakStart + (goodStart - weakStart) / 2)); 
			returnValue.GradientStops.Add(new GradientStop(Colors.Green , goodStart + (poorStart - goodStart) / 2)); 
			returnValue.GradientStops.Add(new GradientStop(Colors.Blue , poorStart + (1f - goodStart) / 2)); 
			returnValue.GradientStops.Add(new GradientStop(Colors.Blue , 1f)); 
			return returnValue; 
		}

		/// <summary>
		/// Parameterless wrapper so the dispatcher can queue a forced RequestRefresh.
		/// </summary>
		private void RefreshForced()
		{
			RequestRefresh(true); 
		}

		/// <summary>
		/// Each of these three filters feeds one drawing method's Where clause and applies the same
		/// window test.
		/// </summary>
		private Boolean IsLabelPoint(KeyValuePair<int , DateTime> d)
		{
			return IsWithinWindow(d); 
		}

		private Boolean IsValuePoint(KeyValuePair<int , DateTime> d)
		{
			return IsWithinWindow(d); 
		}

		private Boolean IsAreaPoint(KeyValuePair<int , DateTime> d)
		{
			return IsWithinWindow(d); 
		}
	}
}
