/*
 * Implements a WPF tab strip whose tabs are bound to a host window's Tabs collection and can be
 * dragged to reorder them, move them into another control of this type, or tear them off into a
 * new DetachedWindow. A left press on a header border (OnTabMouseDown) renders a preview image and
 * starts a 150 ms timer. If the mouse has not moved past the threshold when the timer fires,
 * isDragging is set, and the next OnTabMouseMove takes the tab out (or switches to detach mode)
 * and runs DoDragDrop. During the drag, OnDragEnter and OnDragLeave keep the static origin and
 * drop-target references, and OnTabDrop records which header the tab was dropped on.
 * OnQueryContinueDrag runs on release, picks between inserting elsewhere, reordering, moving the
 * window or opening a new one, then resets all drag state.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WinFi.helper;

namespace Spectrum.Views {
	public sealed partial class DraggableTabControl : TabControl {
		/// <summary>
		/// Receives a string table entry each time this control reports a status change, such as
		/// load, detach mode on or off, selection change or running out of tabs.
		/// </summary>
		public delegate void StatusChangedHandler(string migrate);

		public delegate void TabSelectedHandler(string name);

		/// <summary>
		/// Receives the raw screen cursor position from GetCursorPos when the only tab of a control
		/// in detach mode is released outside any drop target, so the listener can move the window
		/// there.
		/// </summary>
		public delegate void PositionChangedHandler(double px, double py);

		/// <summary>
		/// Source label passed to every LogException call in this class; being static, all
		/// instances log under the same source.
		/// </summary>
		private static string logSource = StringTable.aca(1626852192);

		private StatusChangedHandler statusChanged;

		private TabSelectedHandler tabSelected;


		/// <summary>
		/// Defaults to this in the constructor. Selection, host-window state, drop insertion and
		/// content hiding are routed through GetPartnerControl(), so another control can be made to
		/// receive them instead.
		/// </summary>
		private DraggableTabControl partnerControl = null;

		/// <summary>
		/// When true, dragging the last tab still takes it out of this control rather than entering
		/// detach mode, and the release path never turns the drop into a window move.
		/// </summary>
		public bool KeepWindowOpen = false;

		/// <summary>
		/// True while the dragged tab was left in place because it was the only one. On release it
		/// means the tab still has to be removed from its origin, or that the whole window should
		/// move instead.
		/// </summary>
		public bool IsDetachEnabled = false;

		/// <summary>
		/// contentGrid, DropOverlay, windowGrid and HeaderHost are looked up by TakeTemplateParts
		/// after Loaded; until then they are null, which is why several methods call
		/// TakeTemplateParts again when they find HeaderHost or contentGrid missing.
		/// </summary>
		Grid contentGrid;

		public Border DropOverlay;


		Grid windowGrid;

		public ItemsControl HeaderHost;


		/// <summary>
		/// Static, so only one drop target is tracked across all instances; set in OnDragEnter and
		/// cleared in OnDragLeave and at release.
		/// </summary>
		private static DraggableTabControl activeDropTarget = null;

		private WinFi_Window hostWindow = null;

		/// <summary>
		/// Rendering of the pressed header's parent grid, rebuilt on each press that starts a
		/// possible drag.
		/// </summary>
		private Image tabImage = new Image();

		private PositionChangedHandler positionChanged;

		/// <summary>
		/// Set by the delay timer once a press survives 150 ms without early movement; cleared at
		/// release or when DoDragDrop returns without the release branch having run.
		/// </summary>
		private bool isDragging;


		/// <summary>
		/// Tab whose Name matched the pressed border's Tag. If it is still non-null after
		/// DoDragDrop returns, the release branch did not handle the drop.
		/// </summary>
		WinFiTab draggedTab;

		/// <summary>
		/// Position relative to the root of the window (GetPosition(null)), compared against later
		/// mouse positions to detect early movement.
		/// </summary>
		Point dragStartPoint;




		/// <summary>
		/// Created once in AttachDragHandlers but attached to QueryContinueDrag only for the length
		/// of one drag, then detached on release or cancellation.
		/// </summary>
		private QueryContinueDragEventHandler queryContinueDragHandler;

		/// <summary>
		/// True from a left press on a tab until release; OnDragEnter shows a target's content only
		/// when the origin control has this set.
		/// </summary>
		public bool IsDragPending = false;

		/// <summary>
		/// targetTab and movedTab are filled by OnTabDrop when a tab is dropped onto a different
		/// header; at release, together they select the reorder path and targetTab gives the insert
		/// position.
		/// </summary>
		WinFiTab targetTab = null;
		WinFiTab movedTab = null;

		/// <summary>
		/// Cursor built from dragImage at the first drag move; null marks that the drag for the
		/// current press has not started yet.
		/// </summary>
		Cursor dragCursor = null;

		/// <summary>
		/// Composite preview of the header over the window content; its size also sets the size of
		/// a new DetachedWindow.
		/// </summary>
		Image dragImage = new Image();

		/// <summary>
		/// Static counterpart of activeDropTarget naming the control the dragged data came from;
		/// taken from the DataObject in OnDragEnter.
		/// </summary>
		private static DraggableTabControl dragOrigin = null;

		/// <summary>
		/// Shared by all instances; each qualifying press adds a Tick handler, and the tick removes
		/// it again, so the timer fires once per press.
		/// </summary>
		private static DispatcherTimer dragDelayTimer = new DispatcherTimer();
		/// <summary>
		/// Cleared when the mouse moves past dragThreshold before the timer fires, so a quick
		/// press-and-move does not become a tab drag.
		/// </summary>
		private bool canStartDrag = true;
		/// <summary>
		/// Checked per axis in the units of GetPosition: a move of (8, 12) disarms because 12 &gt;
		/// 10, while (9, 9) does not.
		/// </summary>
		private int dragThreshold = 10;


		/// <summary>
		/// Template parts do not exist yet, so setup waits for Loaded.
		/// </summary>
		public DraggableTabControl() {
			SetPartnerControl(this);
			Loaded += OnLoaded;
		}

		/// <summary>
		/// Lock-free add: combines the new handler with the current list and swaps it in only if
		/// the field still holds the list it read; if another thread changed it in between, the
		/// loop retries with the newer list. The five methods below follow the same pattern.
		/// </summary>
		public void AddStatusChangedHandler(StatusChangedHandler value) {
			StatusChangedHandler previous;
			StatusChangedHandler current = statusChanged;
			do {
				previous = current;
				StatusChangedHandler combined = (StatusChangedHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref statusChanged, combined, previous);
			} while (current != previous);
		}

		/// <summary>
		/// Delegate.Remove drops the last occurrence of value; if value is not in the list the same
		/// list comes back, the swap succeeds and the loop ends after one pass.
		/// </summary>
		public void RemoveStatusChangedHandler(StatusChangedHandler value) {
			StatusChangedHandler previous;
			StatusChangedHandler current = statusChanged;
			do {
				previous = current;
				StatusChangedHandler remaining = (StatusChangedHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref statusChanged, remaining, previous);
			} while (current != previous);
		}

		public void AddTabSelectedHandler(TabSelectedHandler value) {
			TabSelectedHandler previous;
			TabSelectedHandler current = tabSelected;
			do {
				previous = current;
				TabSelectedHandler combined = (TabSelectedHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref tabSelected, combined, previous);
			} while (current != previous);
		}

		public void RemoveTabSelectedHandler(TabSelectedHandler value) {
			TabSelectedHandler previous;
			TabSelectedHandler current = tabSelected;
			do {
				previous = current;
				TabSelectedHandler remaining = (TabSelectedHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref tabSelected, remaining, previous);
			} while (current != previous);
		}

		public void AddPositionChangedHandler(PositionChangedHandler value) {
			PositionChangedHandler previous;
			PositionChangedHandler current = positionChanged;
			do {
				previous = current;
				PositionChangedHandler combined = (PositionChangedHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref positionChanged, combined, previous);
			} while (current != previous);
		}

		public void RemovePositionChangedHandler(PositionChangedHandler value) {
			PositionChangedHandler previous;
			PositionChangedHandler current = positionChanged;
			do {
				previous = current;
				PositionChangedHandler remaining = (PositionChangedHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref positionChanged, remaining, previous);
			} while (current != previous);
		}

		public DraggableTabControl GetPartnerControl() {
			return partnerControl;
		}
		public void SetPartnerControl(DraggableTabControl value) {
			partnerControl = value;
		}

		/// <summary>
		/// Order matters: template parts must be found before handlers touch them, and tab
		/// visibility is derived from the host window's CurrentTab. An exception in one step is
		/// logged and skips the remaining steps.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e) {
			try {
				TakeTemplateParts();
				AttachDragHandlers();
				UpdateTabVisibility();
				this.statusChanged?.Invoke(StringTable.aca(1626852167));
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Called from OnTabMouseMove when the only tab is dragged while the window must not be
		/// emptied; the tab stays in the collection until the drop decides where it goes.
		/// </summary>
		public void EnableDetachMode() {
			try {
				IsDetachEnabled = true;
				this.statusChanged?.Invoke(StringTable.aca(1626851882));
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		public void DisableDetachMode() {
			try {
				IsDetachEnabled = false;
				this.statusChanged?.Invoke(StringTable.aca(1626851901));
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Raised when the host window has no tabs left, both after a drag takes the last tab and
		/// after a drop.
		/// </summary>
		public void NotifyTabsCleared() {
			try {
				this.statusChanged?.Invoke(StringTable.aca(1626851852));
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// contentGrid is only set after TakeTemplateParts; an exception here is logged and the
		/// margin stays as it was.
		/// </summary>
		public void SetContentMargin(Thickness value) {
			try {
				contentGrid.Margin = value;
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Takes template parts lazily on first use and reports Collapsed while the content grid
		/// still cannot be found, so callers treat an unready control as hidden.
		/// </summary>
		public Visibility GetContentVisibility() {
			bool missingContent = contentGrid == null;
			if (missingContent) {
				TakeTemplateParts();
			}
			bool stillMissing = contentGrid == null;
			Visibility result;
			if (stillMissing) {
				result = Visibility.Collapsed;
			} else {
				result = contentGrid.Visibility;
			}
			return result;
		}

		/// <summary>
		/// Does nothing until the content grid exists. The bottom margin is recomputed on every
		/// call, not only when visibility changes, and the drop overlay is hidden in every case.
		/// </summary>
		public void SetContentVisibility(Visibility value) {
			bool hasContent = contentGrid != null;
			if (hasContent) {
				bool changed = contentGrid.Visibility != value;
				if (changed) {
					contentGrid.Visibility = value;
				}

				// For this one name the content leaves room at the bottom while AnalyzerPage's
				// ProgressHost is on screen: with an info panel height of 200 the bottom margin
				// becomes 236.
				bool isAnalyzer = Name == StringTable.aca(1626851870);
				if (isAnalyzer) {
					bool progressShown = ElementVisibility.IsOnScreen(AnalyzerPage.Instance.ProgressHost);
					if (progressShown) {
						SetContentMargin(new Thickness(0d, 0d, 0d, WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height + 36));
					} else {
						SetContentMargin(new Thickness(0d, 0d, 0d, 0d));
					}
				} else {
					bool isSecondWindow = Name == StringTable.aca(1626851951);
					if (isSecondWindow) {
						SetContentMargin(new Thickness(0d, 0d, 0d, 0d));
					} else {
						bool isThirdWindow = Name == StringTable.aca(1626851912);
						if (isThirdWindow) {
							SetContentMargin(new Thickness(0d, 0d, 0d, 0d));
						} else {
							SetContentMargin(new Thickness(0d, 0d, 0d, 0d));
						}
					}
				}

				DropOverlay.Visibility = Visibility.Collapsed;
			}
		}
		/// <summary>
		/// Multiplies device-independent units by the main window's DpiScale, for example 100 at
		/// scale 1.5 gives 150.
		/// </summary>
		private double ScaleToDpi(double v) {
			double result = v * MainWindow2.GetCurrent().DpiScale;
			return result;
		}

		/// <summary>
		/// Shows the overlay and then tests whether a point lies strictly inside its bounds. The
		/// top-left corner is converted to screen, then back to device-independent units, and every
		/// edge is scaled by DpiScale to match the location's scale. Example: an origin of (100,
		/// 50) and a width of 200 at scale 1.5 accept X only between 150 and 450, both excluded.
		/// </summary>
		public bool IsPointOverOverlay(Point location) {
			bool result;
			try {
				bool noOverlay = DropOverlay == null;
				if (noOverlay) {
					result = false;

				} else {
					DropOverlay.Visibility = Visibility.Visible;
					Point screenPoint = DropOverlay.PointToScreen(new Point(0d, 0d));
					PresentationSource source = PresentationSource.FromVisual(this);
					Point origin = source.CompositionTarget.TransformFromDevice.Transform(screenPoint);
					result = location.X > ScaleToDpi(origin.X) && location.X < ScaleToDpi(origin.X + DropOverlay.ActualWidth) && location.Y > ScaleToDpi(origin.Y) && location.Y < ScaleToDpi(origin.Y + DropOverlay.ActualHeight);
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same hit test, but against the HeaderHost of the active drop target's partner, not this
		/// control. It is false when there is no drop target; this decides whether a drop inserts
		/// before targetTab or appends.
		/// </summary>
		public bool IsPointOverHeaderHost(Point location) {
			bool result;
			try {
				bool noHeaderHost = GetActiveDropTarget() == null || GetActiveDropTarget().GetPartnerControl().HeaderHost == null;
				if (noHeaderHost) {
					result = false;

				} else {
					Point p = GetActiveDropTarget().GetPartnerControl().HeaderHost.PointToScreen(new Point(0d, 0d));
					PresentationSource source = PresentationSource.FromVisual(this);
					Point origin = source.CompositionTarget.TransformFromDevice.Transform(p);
					bool flag = location.X > ScaleToDpi(origin.X) && location.X < ScaleToDpi(origin.X + GetActiveDropTarget().GetPartnerControl().HeaderHost.ActualWidth) && location.Y > ScaleToDpi(origin.Y) && location.Y < ScaleToDpi(origin.Y + GetActiveDropTarget().GetPartnerControl().HeaderHost.ActualHeight);
					result = flag;
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
				result = false;
			}
			return result;
		}

		public WinFi_Window GetHostWindow() {
			return hostWindow;
		}

		public void SetHostWindow(WinFi_Window value) {
			hostWindow = value;
		}

		/// <summary>
		/// Binds the items to the host window's Tabs and selects CurrentTab, or the first tab when
		/// CurrentTab is empty. An empty collection selects nothing, and a CurrentTab that names no
		/// tab leaves the selection unchanged.
		/// </summary>
		public void LoadTabsFromWindow() {
			try {
				this.ItemsSource = GetHostWindow().Tabs;
				bool hasTabs = GetHostWindow().Tabs.Count > 0;
				if (hasTabs) {
					bool hasCurrentTab = GetHostWindow().CurrentTab != string.Empty;
					if (hasCurrentTab) {
						SelectTabByName(GetHostWindow().CurrentTab);
					} else {
						SelectTabByName(GetHostWindow().Tabs[0].Name);
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Does work only when the selected tab differs from the host's CurrentTab, so re-selecting
		/// the current tab (for example after the partner already updated it) triggers nothing. It
		/// writes the new name to both host windows and both Tags, raises both events, updates
		/// visibility, then calls the refresh for the page whose name matches.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
			try {
				bool hasSelection = SelectedItem != null;
				if (hasSelection) {

					bool tabChanged = GetHostWindow().CurrentTab != ((WinFiTab)SelectedItem).Name;
					if (tabChanged) {
						GetHostWindow().CurrentTab = ((WinFiTab)SelectedItem).Name;
						GetPartnerControl().GetHostWindow().CurrentTab = ((WinFiTab)SelectedItem).Name;

						this.Tag = ((WinFiTab)SelectedItem).Name;
						GetPartnerControl().Tag = ((WinFiTab)SelectedItem).Name;

						tabSelected?.Invoke(((WinFiTab)SelectedItem).Name);//current tab changed

						statusChanged?.Invoke(StringTable.aca(1626851909));

						UpdateTabVisibility();

						bool isSpectrumSettings = GetHostWindow().CurrentTab == StringTable.aca(1626863596);
						if (isSpectrumSettings) {
							SpectrumSettingsPage.RequestRefresh(true);

						} else {
							bool isWifiScan = GetHostWindow().CurrentTab == StringTable.aca(1626863613);
							if (isWifiScan) {
								WifiScanPage.RefreshFromNetwork(true);

							} else {
								bool isDiagnostics = GetHostWindow().CurrentTab == StringTable.aca(1626863564);
								if (isDiagnostics) {
									DiagnosticsGate.SelectionChanged();

								} else {
									bool isLog = GetHostWindow().CurrentTab == StringTable.aca(1626863578);
									if (isLog) {
										LogTabActions.SelectionChanged();

									} else {
										bool isGraphSettings = GetHostWindow().CurrentTab == StringTable.aca(1626863146);
										if (isGraphSettings) {
											GraphSettingsPage.RefreshPage();

										} else {
											bool isHostEdit = GetHostWindow().CurrentTab == StringTable.aca(1626862996);
											if (isHostEdit) {
												HostEditPage.RefreshTabs();

											}
										}
									}
								}
							}
						}
					}
				} else {
					// A null selection, for instance after the selected tab was removed, falls
					// back to the first remaining tab.
					bool hasTabs = GetHostWindow().Tabs.Count > 0;
					if (hasTabs) {
						SelectTabByName(GetHostWindow().Tabs[0].Name);
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Clearing the collection empties the bound headers too; the following status notification
		/// does not change the selection.
		/// </summary>
		public void ClearTabs() {
			try {
				GetHostWindow().Tabs.Clear();
				statusChanged?.Invoke(StringTable.aca(1626851909));
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// If HeaderHost is missing, loads the tabs and takes the template parts first. It then
		/// binds both the control and the header strip to the same Tabs collection and reselects
		/// CurrentTab.
		/// </summary>
		public void RefreshTabSource() {
			try {
				bool missingHeaderHost = HeaderHost == null;
				if (missingHeaderHost) {
					LoadTabsFromWindow();
					TakeTemplateParts();
				}
				bool hasHeaderHost = HeaderHost != null;
				if (hasHeaderHost) {
					this.ItemsSource = GetHostWindow().Tabs;
					this.HeaderHost.ItemsSource = GetHostWindow().Tabs;
					SelectTabByName(GetHostWindow().CurrentTab);
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Rebinds the header strip before removing; a tab not in the collection leaves it
		/// unchanged.
		/// </summary>
		public void RemoveTab(WinFiTab tab) {
			try {
				HeaderHost.ItemsSource = GetHostWindow().Tabs;
				GetHostWindow().Tabs.Remove(tab);
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Inserts before target, using target's position in this control's Items, which follow
		/// Tabs because they are bound to it. Example: with [A, B, C] and target B the index is 1,
		/// giving [A, X, B, C]. A target not found (-1) or a null target appends. The inserted tab
		/// is then selected.
		/// </summary>
		public void InsertTab(WinFiTab tabToAdd, WinFiTab target) {
			try {
				bool missingHeaderHost = HeaderHost == null;
				if (missingHeaderHost) {
					LoadTabsFromWindow();
					TakeTemplateParts();
				}
				bool hasHeaderHost = HeaderHost != null;
				if (hasHeaderHost) {
					bool hasTarget = target != null;
					if (hasTarget) {
						HeaderHost.ItemsSource = GetHostWindow().Tabs;
						int index = Items.IndexOf(target);

						GetHostWindow().Tabs.Insert(index < 0 ? GetHostWindow().Tabs.Count : index, tabToAdd);
						SelectTabByName(tabToAdd.Name);
					} else {
						HeaderHost.ItemsSource = GetHostWindow().Tabs;
						GetHostWindow().Tabs.Add(tabToAdd);
						SelectTabByName(tabToAdd.Name);
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Appends the tabs in their given order and then selects by name; a select value that
		/// matches none leaves the selection as it was.
		/// </summary>
		public void AddTabs(ObservableCollection<WinFiTab> tabsToAdd, string select) {
			try {
				bool missingHeaderHost = HeaderHost == null;
				if (missingHeaderHost) {
					LoadTabsFromWindow();
					TakeTemplateParts();
				}
				bool hasHeaderHost = HeaderHost != null;
				if (hasHeaderHost) {

					HeaderHost.ItemsSource = GetHostWindow().Tabs;
					foreach (WinFiTab value in tabsToAdd) {
						GetHostWindow().Tabs.Add(value);
					}

					SelectTabByName(select);
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// The first tab with a matching name wins, so with duplicate names the later ones cannot
		/// be selected this way. Setting SelectedIndex raises SelectionChanged only when the index
		/// actually changes.
		/// </summary>
		public void SelectTabByName(string name) {
			try {
				foreach (WinFiTab i in GetHostWindow().Tabs) {
					bool isMatch = i.Name == name;
					if (isMatch) {
						SelectedIndex = GetHostWindow().Tabs.IndexOf(i);
						break;
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Marks each tab whose Name equals CurrentTab as visible and all others as hidden; with no
		/// tab matching, every tab is hidden.
		/// </summary>
		public void UpdateTabVisibility() {
			try {
				foreach (WinFiTab tab in GetHostWindow().Tabs) {
					tab.Visibility = tab.Name == GetHostWindow().CurrentTab;
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Hooked up on Loaded, so selection changes made before load do not reach
		/// OnSelectionChanged.
		/// </summary>
		private void AttachDragHandlers() {
			try {
				this.AllowDrop = true;

				this.DragEnter += new DragEventHandler(this.OnDragEnter);
				this.DragLeave += OnDragLeave;
				this.SelectionChanged += OnSelectionChanged;
				this.GiveFeedback += new GiveFeedbackEventHandler(OnGiveFeedback);
				this.queryContinueDragHandler = new QueryContinueDragEventHandler(OnQueryContinueDrag);

			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Acts only while the origin's partner is dragging and the drop lands on a header Border
		/// with a non-empty Tag. tab1 is the header under the drop, and tab2 is the origin
		/// partner's selected tab. When both are the same tab, this control's draggedTab is used
		/// instead. movedTab and targetTab are recorded only for two different tabs with different
		/// names; any exception clears both.
		/// </summary>
		public void OnTabDrop(object sender, DragEventArgs e) {
			WinFiTab tab1; WinFiTab tab2; Border border;
			try {
				bool isDragActive = GetDragOriginControl() != null && GetActiveDropTarget() != null && GetDragOriginControl().GetPartnerControl().isDragging == true;
				if (isDragActive) {
					bool isBorder = e.Source.GetType() == typeof(Border);
					if (isBorder) {
						border = e.Source as Border;
						bool hasBorder = border != null;
						if (hasBorder) {
							bool hasTag = border.Tag.ToString() != string.Empty;
							if (hasTag) {
								e.Data.GetData(typeof(DraggableTabControl));
								tab1 = border.DataContext as WinFiTab;
								tab2 = GetDragOriginControl().GetPartnerControl().SelectedItem as WinFiTab;

								bool sameTab = tab2.Equals(tab1);
								if (sameTab) {
									tab2 = draggedTab;
								}

								bool differentTab = (tab2.Equals(tab1) == false);
								if (differentTab) {
									bool differentName = tab2.Name != tab1.Name;
									if (differentName) {
										movedTab = tab2;
										targetTab = tab1;
										SelectTabByName(tab1.Name);
									}
								}
							}
						}
					}
				}
			} catch (Exception ex) {
				movedTab = null;
				targetTab = null;
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		//for drag and drop
		public static DraggableTabControl GetActiveDropTarget() {
			return activeDropTarget;
		}
		public static void SetActiveDropTarget(DraggableTabControl value) {
			activeDropTarget = value;
		}

		public static DraggableTabControl GetDragOriginControl() {
			return dragOrigin;
		}
		public static void SetDragOriginControl(DraggableTabControl value) {
			dragOrigin = value;
		}

		/// <summary>
		/// Stops the timer and removes the handler first, so the tick is handled only once.
		/// isDragging is set only when the command check passes and no early movement has cleared
		/// canStartDrag.
		/// </summary>
		private void OnDragDelayElapsed(object sender, object e) {
			try {
				dragDelayTimer.Stop();
				dragDelayTimer.Tick -= OnDragDelayElapsed;
				WinFiApp.LogMessage(logSource, StringTable.aca(1626852015), StringTable.aca(1626861987));
				bool moveAllowed = WinFiApp.IsSupportedCommand(StringTable.aca(1626863110));
				if (moveAllowed) {
					bool armed = canStartDrag;
					if (armed) {
						dragDelayTimer.Stop();
						dragDelayTimer.Tick -= OnDragDelayElapsed;
						UpdateLayout();

						isDragging = true;
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Every press resets the pending and drag flags and the cursor. A right or middle press is
		/// marked handled and never starts a drag.
		/// </summary>
		public void OnTabMouseDown(object sender, MouseButtonEventArgs e) {
			try {
				IsDragPending = false;

				bool leftPressed = e.LeftButton == MouseButtonState.Pressed;

				if (leftPressed) {
					IsDragPending = true;
					canStartDrag = true;

					isDragging = false;

					dragCursor = null;
					dragStartPoint = e.GetPosition(null);
					// sender is the header Border; any other sender throws on the cast and the
					// press is only logged.
					Border b = (Border)sender;

					bool hasBorder = b != null;
					if (hasBorder) {
						// Tags equal to the excluded string table entry, or empty, are not
						// draggable, so nothing is rendered and no timer starts.
						bool isDraggableTag = b.Tag.ToString() != StringTable.aca(1626863490)
									&& b.Tag.ToString() != string.Empty;
						if (isDraggableTag) {
							bool notCurrent = b.Tag.ToString() != GetHostWindow().CurrentTab;
							if (notCurrent) {
								//to avoid  overlapping other tabs
								SelectTabByName(b.Tag.ToString());
								UpdateLayout();
							}
							Grid parent = b.Parent as Grid;
							// pic1 holds the header row; pic2 holds the window content on a canvas
							// tall enough for the header row plus the content.
							RenderTargetBitmap pic1 = new RenderTargetBitmap((int)parent.ActualWidth, (int)parent.ActualHeight, 96, 96, PixelFormats.Pbgra32);
							pic1.Render(parent);
							//resize render target so we can fit tab and window
							RenderTargetBitmap pic2 = new RenderTargetBitmap((int)windowGrid.ActualWidth, (int)windowGrid.ActualHeight + (int)parent.ActualHeight, 96, 96, PixelFormats.Pbgra32);
							pic2.Render(windowGrid);

							DrawingVisual drawingVisual = new DrawingVisual();

							using (DrawingContext drawingContext = drawingVisual.RenderOpen()) {
								//outline
								drawingContext.DrawRectangle(Brushes.Gray, null, new Rect(new Point(0, 0), new Point(parent.ActualWidth, parent.ActualHeight)));

								drawingContext.DrawImage(pic1, new Rect(new Point(0, 0), new Point(parent.ActualWidth, parent.ActualHeight)));
								// Draw some kind of mask
								Rect bounds = new Rect(new Point(0, 0), new Point(windowGrid.ActualWidth, windowGrid.ActualHeight + parent.ActualHeight));

								// Xor of the full bounds with the strip to the right of the header
								// leaves that strip transparent, so the window image shows below
								// the header and only the header shows in the top row.
								CombinedGeometry geo = new CombinedGeometry(GeometryCombineMode.Xor, new RectangleGeometry(bounds), new RectangleGeometry(new Rect(new Point(parent.ActualWidth, 0), new Point(windowGrid.ActualWidth, parent.ActualHeight))));
								DrawingBrush mask = new DrawingBrush(new GeometryDrawing(Brushes.Blue, null, geo));

								drawingContext.PushOpacityMask(mask);

								drawingContext.DrawImage(pic2, new Rect(new Point(0, 0), new Point(windowGrid.ActualWidth, windowGrid.ActualHeight + parent.ActualHeight)));

								//draw window outline
								drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(0, parent.ActualHeight), new Point(windowGrid.ActualWidth, parent.ActualHeight));
								drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(windowGrid.ActualWidth, parent.ActualHeight), new Point(windowGrid.ActualWidth, windowGrid.ActualHeight + parent.ActualHeight));
								drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(windowGrid.ActualWidth, windowGrid.ActualHeight + parent.ActualHeight), new Point(0, windowGrid.ActualHeight + parent.ActualHeight));
								drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(0, windowGrid.ActualHeight + parent.ActualHeight), new Point(0, parent.ActualHeight));
							}

							// The final preview is windowGrid's width by its height plus 36, and
							// the Image is sized by DpiScale; for a 600 by 400 grid at scale 1.25
							// that gives 750 by 545.
							RenderTargetBitmap pic3 = new RenderTargetBitmap((int)windowGrid.ActualWidth, (int)windowGrid.ActualHeight + 36, 96, 96, PixelFormats.Pbgra32);
							pic3.Render(drawingVisual);
							ImageBrush brush2 = new ImageBrush();
							brush2.ImageSource = pic3;
							dragImage = new Image();
							dragImage.Source = brush2.ImageSource;
							dragImage.Height = pic3.PixelHeight * MainWindow2.GetCurrent().DpiScale;
							dragImage.Width = pic3.PixelWidth * MainWindow2.GetCurrent().DpiScale;
							dragImage.Opacity = 1.0;

							ImageBrush brush = new ImageBrush();
							brush.ImageSource = pic1;
							tabImage = new Image();
							tabImage.Source = brush.ImageSource;
							tabImage.Height = pic1.PixelHeight * MainWindow2.GetCurrent().DpiScale;
							tabImage.Width = pic1.PixelWidth * MainWindow2.GetCurrent().DpiScale;
							tabImage.Opacity = 1.0;

							draggedTab = null;

							// No break, so with duplicate names the last matching item becomes
							// draggedTab; no match leaves it null, and the drag then never starts.
							foreach (WinFiTab i in this.Items) {
								bool isMatch = i.Name == b.Tag.ToString();
								if (isMatch) {
									draggedTab = i;
								}
							}

							UpdateLayout();


							// Wait 150 ms before arming the drag, so that a plain click that moves
							// slightly is not taken as a drag.
							dragDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150); // Set up the tick length here
							dragDelayTimer.Tick += new EventHandler(OnDragDelayElapsed);
							dragDelayTimer.Start(); //to eliminate false drag started
						}
					}
				} else {
					e.Handled = true; //fixes drag/drop double click issue when tab gets stuck
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Before the timer fires, a move past dragThreshold disarms the press. For example, a
		/// press at (100, 100) followed by a move to (115, 102) within 150 ms gives |dx| = 15 &gt;
		/// 10. Once isDragging is set, movement is no longer checked, and the first move with no
		/// drag cursor yet starts the drag.
		/// </summary>
		public void OnTabMouseMove(object sender, MouseEventArgs e) {
			try {
				bool leftPressed = e.LeftButton == MouseButtonState.Pressed;
				if (leftPressed) {
					Point mousePos = e.GetPosition(null);
					Vector delta = dragStartPoint - mousePos;
					bool movedBeforeDrag = canStartDrag && !isDragging && (Math.Abs(delta.X) > dragThreshold || Math.Abs(delta.Y) > dragThreshold);
					if (movedBeforeDrag) {
						canStartDrag = false;
					} else {
						bool stillPressed = e.LeftButton == MouseButtonState.Pressed;
						if (stillPressed) {
							bool dragging = isDragging;
							if (dragging) {
								Border b = (Border)sender;
								bool hasBorder = b != null;
								if (hasBorder) {
									bool startDrag = dragCursor == null && draggedTab != null;
									if (startDrag) {
										dragCursor = CursorFactory.FromElement(dragImage);
										Mouse.SetCursor(dragCursor);
										UpdateLayout();
										// Remember where the tab was so a cancelled drag can put
										// it back in the same place.
										int originalIndex = GetHostWindow().Tabs.IndexOf(draggedTab);
										// With other tabs present, or KeepWindowOpen set, the tab
										// is taken out now; otherwise it stays and detach mode
										// marks it for removal on drop.
										bool removeFromHere = Items.Count > 1 || KeepWindowOpen;
										if (removeFromHere) {
											RemoveTab(draggedTab);
											bool isEmpty = GetHostWindow().Tabs.Count == 0;
											if (isEmpty) {
												NotifyTabsCleared();
											}
										} else {
											EnableDetachMode();
										}
										// Make sure the new tab gets loaded to avoid zindex issues
										UpdateLayout();
										// The release handler is attached just before DoDragDrop,
										// which blocks until the drag ends, so the release logic
										// runs inside this call.
										this.QueryContinueDrag += queryContinueDragHandler;
										DataObject data = new DataObject(this);

										DragDrop.DoDragDrop(this, data, DragDropEffects.Move);

										// The release branch clears draggedTab and isDragging. If
										// both are still set, the drag ended without it, so the
										// tab is put back at its old index (or appended if it had
										// none) or detach mode is turned off.
										bool cancelled = isDragging && draggedTab != null;
										if (cancelled) {
											this.QueryContinueDrag -= queryContinueDragHandler;
											if (removeFromHere) {
												GetHostWindow().Tabs.Insert(originalIndex < 0 ? GetHostWindow().Tabs.Count : originalIndex, draggedTab);
												SelectTabByName(draggedTab.Name);
											} else {
												DisableDetachMode();
											}
											draggedTab = null;
											isDragging = false;
											movedTab = null;
											targetTab = null;
										}
									}
								}
							}
						}
					}
				}

			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Only a DraggableTabControl sender with Move effects is accepted, and the control under
		/// the Analyzer name only while ProgressHost's content is collapsed. The sender becomes the
		/// drop target and the control in the data becomes the origin. The target's content is
		/// shown only when the origin still has a press pending.
		/// </summary>
		private void OnDragEnter(object sender, DragEventArgs e) {
			try {
				bool isTabControl = sender.GetType() == typeof(DraggableTabControl);
				if (isTabControl) {
					bool isMove = e.Effects == DragDropEffects.Move;
					if (isMove) {
						bool canAccept = Name != StringTable.aca(1626851870)
									|| (Name == StringTable.aca(1626851870)
									&& AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed);
						if (canAccept) {
							DraggableTabControl tabToAdd = (DraggableTabControl)sender;
							bool hasTarget = tabToAdd != null;
							if (hasTarget) {
								SetActiveDropTarget(tabToAdd);
							}
							DraggableTabControl movingTab = e.Data.GetData(typeof(DraggableTabControl)) as DraggableTabControl;
							bool hasMovingTab = movingTab != null;
							if (hasMovingTab) {
								SetDragOriginControl(movingTab);
							}

							bool showContent = tabToAdd != null && movingTab != null && movingTab.IsDragPending == true;
							if (showContent) {
								bool isAnalyzer = Name == StringTable.aca(1626851870);
								if (isAnalyzer) {
									bool progressCollapsed = AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed;
									if (progressCollapsed) {
										SetContentVisibility(Visibility.Visible);
									}
								} else {
									SetContentVisibility(Visibility.Visible);
								}
							}
						}
					}
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}

		}

		/// <summary>
		/// Hides the content of this control, of the origin's partner and of the target's partner,
		/// then forgets both statics. A later release therefore only sees a drop target if
		/// DragEnter ran again after this.
		/// </summary>
		private void OnDragLeave(object sender, DragEventArgs e) {
			try {
				SetContentVisibility(Visibility.Collapsed);

				bool hasOrigin = GetDragOriginControl() != null;
				if (hasOrigin) {
					GetDragOriginControl().GetPartnerControl().SetContentVisibility(Visibility.Collapsed);
				}

				bool hasTarget = GetActiveDropTarget() != null;
				if (hasTarget) {
					GetActiveDropTarget().GetPartnerControl().SetContentVisibility(Visibility.Collapsed);
				}

				SetDragOriginControl(null);

				SetActiveDropTarget(null);
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Shows the tab preview cursor only for All or None effects, and marks every feedback
		/// event as handled.
		/// </summary>
		private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e) {
			try {
				bool useDragCursor = e.Effects == DragDropEffects.All || e.Effects == DragDropEffects.None;
				if (useDragCursor) {
					Mouse.SetCursor(dragCursor);
				}
				e.Handled = true;
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// A drop is recognised when no mouse button or modifier key is held. The cursor is read in
		/// screen pixels, for the header hit test and to place a moved or new window. The branches
		/// run in order: a different CurrentTab on origin and target means a move into another
		/// control; equal values with no recorded header mean reinsertion; equal values with a
		/// moved and target tab of different names mean a reorder. Anything else, including a
		/// release outside every control, moves the window or opens a new one.
		/// </summary>
		private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
			try {
				bool released = e.KeyStates == DragDropKeyStates.None;
				if (released) {
					IsDragPending = false;
					this.QueryContinueDrag -= queryContinueDragHandler;
					e.Handled = true;
					NativeMessages.NativePoint pnt = default(NativeMessages.NativePoint);
					bool hasCursorPosition = NativeMessages.GetCursorPos(ref pnt);
					if (hasCursorPosition) {

						bool hasDraggedTab = isDragging == true && draggedTab != null;
						if (hasDraggedTab) {
							Point p = new Point(pnt.X, pnt.Y);
							bool otherWindow = GetActiveDropTarget() != null && GetDragOriginControl() != null && GetDragOriginControl().GetHostWindow().CurrentTab != GetActiveDropTarget().GetHostWindow().CurrentTab;
							if (otherWindow) {
								bool targetIsAnalyzer = GetActiveDropTarget().Name == StringTable.aca(1626851870);
								if (targetIsAnalyzer) {
									bool progressCollapsed = AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed;
									if (progressCollapsed) {
										// Over the target's header strip the tab goes before the
										// recorded targetTab, elsewhere it is appended. When
										// ProgressHost's content is showing, the tab goes to
										// ProgressHost instead of the target's partner.
										GetActiveDropTarget().GetPartnerControl().InsertTab(draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
									} else {
										AnalyzerPage.Instance.ProgressHost.InsertTab(draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
									}
								} else {
									GetActiveDropTarget().GetPartnerControl().InsertTab(draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
								}

								//remove from orig win
								bool detached = IsDetachEnabled;
								// In detach mode the tab was never removed when the drag started,
								// so it is removed from the origin's partner now that it has a new
								// home.
								if (detached) {
									GetDragOriginControl().GetPartnerControl().RemoveTab(draggedTab);
								}
								// This checks this control's host window; when it has no tabs
								// left, the origin reports that it is cleared.
								bool isEmpty = GetHostWindow().Tabs.Count < 1;
								if (isEmpty) {
									GetDragOriginControl().NotifyTabsCleared();
								}

								//select tab in new window
								bool selectInAnalyzer = GetActiveDropTarget().Name == StringTable.aca(1626851870);
								if (selectInAnalyzer) {
									bool progressCollapsed = AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed;
									if (progressCollapsed) {
										GetActiveDropTarget().SelectTabByName(draggedTab.Name);
									} else {
										AnalyzerPage.Instance.ProgressHost.SelectTabByName(draggedTab.Name);
									}
								} else {
									GetActiveDropTarget().SelectTabByName(draggedTab.Name);
								}
							} else {
								// Same CurrentTab on both sides and no header drop: the origin's
								// draggedTab is put back into the target's partner and selected.
								bool sameWindowNoTarget = GetActiveDropTarget() != null && GetDragOriginControl() != null && movedTab == null && targetTab == null && GetDragOriginControl().GetHostWindow().CurrentTab == GetActiveDropTarget().GetHostWindow().CurrentTab;
								if (sameWindowNoTarget) {
									bool targetIsAnalyzer = GetActiveDropTarget().Name == StringTable.aca(1626851870);
									if (targetIsAnalyzer) {
										bool progressCollapsed = AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed;
										if (progressCollapsed) {
											GetActiveDropTarget().GetPartnerControl().InsertTab(GetDragOriginControl().draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
											GetActiveDropTarget().SelectTabByName(GetDragOriginControl().draggedTab.Name);
										} else {
											AnalyzerPage.Instance.ProgressHost.InsertTab(GetDragOriginControl().draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
											AnalyzerPage.Instance.ProgressHost.SelectTabByName(GetDragOriginControl().draggedTab.Name);
										}
									} else {
										GetActiveDropTarget().GetPartnerControl().InsertTab(GetDragOriginControl().draggedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
										GetActiveDropTarget().SelectTabByName(GetDragOriginControl().draggedTab.Name);
									}
								} else {
									// Reorder: the origin partner's movedTab is inserted before
									// targetTab when the cursor is over the header strip,
									// otherwise appended, and is then selected.
									bool sameWindowReorder = GetActiveDropTarget() != null && GetDragOriginControl() != null && movedTab != null && targetTab != null
												&& GetDragOriginControl().GetHostWindow().CurrentTab == GetActiveDropTarget().GetHostWindow().CurrentTab
												&& movedTab.Name != targetTab.Name;
									if (sameWindowReorder) {
										bool targetIsAnalyzer = GetActiveDropTarget().Name == StringTable.aca(1626851870);
										if (targetIsAnalyzer) {
											bool progressCollapsed = AnalyzerPage.Instance.ProgressHost.GetContentVisibility() == Visibility.Collapsed;
											if (progressCollapsed) {
												GetActiveDropTarget().GetPartnerControl().InsertTab(GetDragOriginControl().GetPartnerControl().movedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
												GetActiveDropTarget().SelectTabByName(GetDragOriginControl().GetPartnerControl().movedTab.Name);
											} else {
												AnalyzerPage.Instance.ProgressHost.InsertTab(GetDragOriginControl().GetPartnerControl().movedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
												AnalyzerPage.Instance.ProgressHost.SelectTabByName(GetDragOriginControl().GetPartnerControl().movedTab.Name);
											}
										} else {
											GetActiveDropTarget().GetPartnerControl().InsertTab(GetDragOriginControl().GetPartnerControl().movedTab, this.IsPointOverHeaderHost(p) ? GetActiveDropTarget().GetPartnerControl().targetTab : null);
											GetActiveDropTarget().SelectTabByName(GetDragOriginControl().GetPartnerControl().movedTab.Name);
										}


									} else {
										// A lone tab in detach mode without KeepWindowOpen is not
										// torn off; the window it lives in is asked to move to the
										// cursor.
										bool moveWindowInstead = Items.Count == 1 && IsDetachEnabled && !KeepWindowOpen;
										if (moveWindowInstead) {
											DisableDetachMode();
											positionChanged?.Invoke(pnt.X, pnt.Y);
										} else {
											//Migrate the tab!
											var l = new ObservableCollection<WinFiTab>();
											l.Add(draggedTab);

											bool detached = IsDetachEnabled;
											if (detached) {
												this.RemoveTab(draggedTab);
											}

											//When migrating the last unbinded tab, make sure that window is removed
											bool hasOrigin = GetDragOriginControl() != null;
											if (hasOrigin) {
												bool isEmpty = GetHostWindow().Tabs.Count < 1;
												if (isEmpty) {
													GetDragOriginControl().NotifyTabsCleared();
												}
											}
											// The new window opens at the cursor with the preview
											// size plus 2, falling back to 500 wide or 300 high
											// when a side is 100 or less; for example a 640 by 400
											// preview gives a 642 by 402 window.
											DetachedWindow window = new DetachedWindow(new WinFi_Window() { CurrentTab = draggedTab.Name, WindowState = new WinFi.helper.WindowState() { top = pnt.Y, left = pnt.X, width = dragImage.Width > 100 ? dragImage.Width + 2 : 500, height = dragImage.Height > 100 ? dragImage.Height + 2 : 300 }, Tabs = l });
											window.Show();
											window.RefreshTabs();
										}
									}
								}
							}
						}
					}


					// Cleanup runs for every release, handled or not: all involved contents are
					// hidden, the statics are cleared and the drag fields are reset, so the check
					// after DoDragDrop finds nothing left to undo.
					SetContentVisibility(Visibility.Collapsed);

					bool hasDragOrigin = GetDragOriginControl() != null;
					if (hasDragOrigin) {
						GetDragOriginControl().SetContentVisibility(Visibility.Collapsed);
					}

					bool hasDropTarget = GetActiveDropTarget() != null;
					if (hasDropTarget) {
						GetActiveDropTarget().SetContentVisibility(Visibility.Collapsed);
					}

					bool hasAnalyzer = AnalyzerPage.Instance != null;
					if (hasAnalyzer) {
						AnalyzerPage.Instance.ProgressHost.SetContentVisibility(Visibility.Collapsed);
					}

					draggedTab = null;
					SetDragOriginControl(null);
					SetActiveDropTarget(null);
					isDragging = false;
					movedTab = null;
					targetTab = null;
				}
			} catch (Exception ex) {
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}




	}
}
