/*
 * Keeps the analyzer page's data grid in step with the view profile for the current display mode,
 * and reacts to what the user does on the grid. RebuildColumns creates grid text columns from the
 * profile's column list. RestoreSortingAndGrouping replaces the view's sort and group descriptions
 * with the profile's. OnGroupColumnsChanged attaches a value converter to each group description,
 * chosen by column name. Selection, edit-end, sort and column-drag handlers act only while
 * EventsEnabled is true, and the drag handler clears that flag while it writes new display indexes
 * back into the profile and the column models.
 */
using System;
using System.Windows;
using WinFi;
using WinFi.helper;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows.Markup;
using System.Collections.Generic;
using Syncfusion.UI.Xaml.Grid;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Specialized;

namespace Spectrum.Views
{
	public sealed partial class AnalyzerPage: Page, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Sorting is restored before grouping, and both steps end by refreshing the activity and
		/// group indicators; any exception stops the remaining steps and is only logged.
		/// </summary>
		private void RestoreSortingAndGrouping()
		{
			try
			{
				if (DataGrid.SortColumnDescriptions.Count > 0)
				{
					// The descriptions are copied to a list first, because removing items from the
					// collection while enumerating it would throw.
					List<SortDescription> list = new List<SortDescription>();
					foreach (SortDescription item in ((ICollectionView)DataGrid.View).SortDescriptions)
					{
						list.Add(item);
					}
					foreach (SortDescription item2 in list)
					{
						((ICollectionView)DataGrid.View).SortDescriptions.Remove(item2);
					}
				}
				if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Sorting != null)
				{
					// A stored direction of 1 maps to ascending; any other value, such as 0 or 2,
					// maps to descending.
					foreach (WinFi.helper.Sorting item3 in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Sorting)
					{
						((ICollectionView)DataGrid.View).SortDescriptions.Add(new SortDescription
						{
							PropertyName = item3.PropertyName,
							Direction = ((item3.Direction == 1) ? ListSortDirection.Ascending : ListSortDirection.Descending)
						});
					}
				}
				if (DataGrid.GroupColumnDescriptions.Count > 0)
				{
					List<GroupDescription> list2 = new List<GroupDescription>();
					foreach (GroupDescription item4 in ((ICollectionView)DataGrid.View).GroupDescriptions)
					{
						list2.Add(item4);
					}
					foreach (GroupDescription item5 in list2)
					{
						((ICollectionView)DataGrid.View).GroupDescriptions.Remove(item5);
					}
				}
				// Each stored name becomes a group column description on the grid itself; a null
				// Grouping list leaves the view ungrouped after the removal above.
				if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Grouping != null)
				{
					foreach (string item6 in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Grouping)
					{
						DataGrid.GroupColumnDescriptions.Add(new GroupColumnDescription
						{
							ColumnName = item6
						});
					}
				}
				RefreshActivityIndicator();
				RefreshGroupIndicator();
			}
			catch (Exception e)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
			}
		}

		private void RebuildColumns()
		{
			try
			{
				ColumnsGrid.Columns.Clear();
				// Profile columns are visited in ascending DisplayIndex order, so that order
				// becomes their left-to-right position in the grid.
				foreach (WinFi.helper.WinFiDataGridColumn item in from c in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns
				orderby c.DisplayIndex
				select c)
				{
					// A column whose ID matches this string table entry is skipped and gets no
					// grid column.
					if (item.ID != StringTable.Get(1626800295))
					{
						if (WinFiApp.IsValidEdition(item.ID))
						{
							// This writes IsHidden onto the profile's column object itself, not
							// only onto the new grid column built from it.
							item.IsHidden = true;
						}
						GridTextColumn gridTextColumn = new GridTextColumn();
						gridTextColumn.HeaderText = item.Header;
						gridTextColumn.MappingName = item.SortMemberPath;
						gridTextColumn.MinimumWidth = item.MinWidth;
						// The `as` cast leaves the tooltip template null when the resource key is
						// missing or the resource is not a DataTemplate.
						gridTextColumn.HeaderToolTipTemplate = base.Resources[item.ToolTipTemplate] as DataTemplate;
						gridTextColumn.ShowHeaderToolTip = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ShowHeaderToolTips;
						// Only the column whose sort member path matches this entry accepts
						// editing; OnCurrentCellEndEdit then saves the edited annotation.
						if (item.SortMemberPath == StringTable.Get(1626844606))
						{
							gridTextColumn.AllowEditing = true;
						}
						else
						{
							gridTextColumn.AllowEditing = false;
						}
						// A width of zero or less leaves the grid's default width in place.
						if (item.Width > 0.0)
						{
							gridTextColumn.Width = item.Width;
						}
						// A positive MaxWidth caps the column; otherwise the column is auto-sized
						// instead. For example, MaxWidth 0 gives ColumnSizer Auto and no maximum.
						if (item.MaxWidth > 0.0)
						{
							gridTextColumn.MaximumWidth = item.MaxWidth;
						}
						else
						{
							gridTextColumn.ColumnSizer = GridLengthUnitType.Auto;
						}
						gridTextColumn.IsHidden = item.IsHidden;
						// FindResource throws when the key is absent, which ends the loop and
						// leaves the later columns unbuilt; the exception is logged.
						gridTextColumn.CellTemplate = (DataTemplate)FindResource(item.CellTemplate);
						DataGrid.Columns.Add(gridTextColumn);
					}
				}
			}
			catch (Exception e)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
			}
		}

		/// <summary>
		/// The names are checked top to bottom and the first match wins; a name with no match keeps
		/// its current converter. Because each lookup uses `as`, a resource of another type sets
		/// the converter to null. Any exception is discarded without logging.
		/// </summary>
		private void OnGroupColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			try
			{
				if (DataGrid.GroupColumnDescriptions.Count > 0)
				{
					foreach (GroupColumnDescription item in DataGrid.GroupColumnDescriptions)
					{
						if (item.ColumnName == StringTable.Get(1626845139))
						{
							item.Converter = Resources[StringTable.Get(1626800264)] as BssidFormatter;
						}
						else if (item.ColumnName == StringTable.Get(1626834462))
						{
							item.Converter = Resources[StringTable.Get(1626800285)] as ColumnValueConverter2;
						}
						else if (item.ColumnName == StringTable.Get(1626834617))
						{
							item.Converter = Resources[StringTable.Get(1626800356)] as LastSeenConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626833299))
						{
							item.Converter = Resources[StringTable.Get(1626800332)] as MacAgeConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626832915))
						{
							item.Converter = Resources[StringTable.Get(1626800338)] as AgeToTextConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626850057))
						{
							item.Converter = Resources[StringTable.Get(1626801976)] as ColumnValueConverter6;
						}
						else if (item.ColumnName == StringTable.Get(1626844388))
						{
							item.Converter = Resources[StringTable.Get(1626801932)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626837784))
						{
							item.Converter = Resources[StringTable.Get(1626801941)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626837931))
						{
							item.Converter = Resources[StringTable.Get(1626802042)] as ColumnValueConverter6;
						}
						else if (item.ColumnName == StringTable.Get(1626850076))
						{
							item.Converter = Resources[StringTable.Get(1626801987)] as SignalQualityConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626838794))
						{
							item.Converter = Resources[StringTable.Get(1626802004)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626838955))
						{
							item.Converter = Resources[StringTable.Get(1626802106)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626839014))
						{
							item.Converter = Resources[StringTable.Get(1626802048)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626838010))
						{
							item.Converter = Resources[StringTable.Get(1626802070)] as LinkQualityConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626837731))
						{
							item.Converter = Resources[StringTable.Get(1626802170)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626837348))
						{
							item.Converter = Resources[StringTable.Get(1626802115)] as LinkQualityConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626837477))
						{
							item.Converter = Resources[StringTable.Get(1626801704)] as IValueConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626843821))
						{
							item.Converter = Resources[StringTable.Get(1626801713)] as ChannelUtilizationConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626833842))
						{
							item.Converter = Resources[StringTable.Get(1626801669)] as BssLoadTextConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626833424))
						{
							item.Converter = Resources[StringTable.Get(1626801770)] as BssLoadConverter;
						}
						else if (item.ColumnName == StringTable.Get(1626833658))
						{
							item.Converter = Resources[StringTable.Get(1626801779)] as ColumnValueConverter12;
						}
					}
				}
			}
			catch
			{
			}
		}

		private void OnCellTapped(object sender, GridCellTappedEventArgs e)
		{
			if (EventsEnabled)
			{
				try
				{
					// Mirrors the tapped cell's column into ColumnsGrid.CurrentColumn; an index
					// outside DataGrid.Columns throws and is logged.
					ColumnsGrid.CurrentColumn = DataGrid.Columns[e.RowColumnIndex.ColumnIndex];
				}
				catch (Exception e2)
				{
					WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e2);
				}
			}
		}

		private void OnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
			if (EventsEnabled)
			{
				try
				{
					if (e.AddedItems.Count > 0)
					{
						// Only the first added row is used when several rows are selected at once;
						// a row whose data is not a WiFi_Model makes the cast throw.
						WinFiApp.GetRuntimeContext().Network = (WiFi_Model)((GridRowInfo)e.AddedItems[0]).RowData;
						if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay && WinFiApp.GetRuntimeContext().Network != null)
						{
							// In replay mode the selected network's History is rebuilt by
							// CreateSignalIndex each time the network is selected.
							WinFiApp.GetRuntimeContext().Network.History = CreateSignalIndex(WinFiApp.GetRuntimeContext().Network);
						}
						// Live and replay selections are stored in separate hash fields; a network
						// without a hash clears both fields to 0.
						if (WinFiApp.GetRuntimeContext()?.Network?.HashCode != null)
						{
							if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
							{
								WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedNetworkHash = WinFiApp.GetRuntimeContext().Network.HashCode;
							}
							else
							{
								WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedSessionNetworkHash = WinFiApp.GetRuntimeContext().Network.HashCode;
							}
						}
						else
						{
							WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedNetworkHash = 0;
							WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedSessionNetworkHash = 0;
						}
					}
					// InitializeServices runs on every handled selection change, including changes
					// that only remove rows.
					InitializeServices();
				}
				catch (Exception e2)
				{
					WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e2);
				}
			}
		}

		private void OnCurrentCellBeginEdit(object sender, CurrentCellBeginEditEventArgs e)
		{
			// Set unconditionally, unlike the other handlers, so the edit is recorded even while
			// EventsEnabled is false.
			IsEditingCell = true;
		}

		private void OnCurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs e)
		{
			if (EventsEnabled)
			{
				try
				{
					// The annotation is saved under the selected network's hash code as text; a
					// missing selection or a failed save is swallowed.
					WiFi_Model wiFi_Model = (WiFi_Model)DataGrid.SelectedItem;
					WinFiApp.Tracker.SaveAnnotation(wiFi_Model.HashCode.ToString(), wiFi_Model.Annotation);
				}
				catch
				{
				}
			}
			// Cleared outside the try block, so the flag resets even when saving fails or events
			// are disabled.
			IsEditingCell = false;
		}

		private void OnSortColumnsChanged(object sender, GridSortColumnsChangedEventArgs e)
		{
			if (EventsEnabled)
			{
				try
				{
					// After a sort change the selection is brought back in line through
					// SyncSelection.
					SyncSelection();
				}
				catch (Exception e2)
				{
					WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e2);
				}
			}
		}

		private void OnQueryColumnDragging(object sender, QueryColumnDraggingEventArgs e)
		{
			if (EventsEnabled)
			{
				try
				{
					// Only a completed drop is handled; earlier dragging stages pass through
					// untouched.
					if (e.Reason == QueryColumnDraggingReason.Dropped)
					{
						// Events stay off while display indexes are written, so handlers fired by
						// these changes do nothing.
						EventsEnabled = false;
						foreach (WinFi.helper.WinFiDataGridColumn column in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns)
						{
							// Columns are matched by header text, and FirstOrDefault takes the
							// first column when two headers are equal. For example, dropping the
							// column at position 3 onto position 0 gives it DisplayIndex 0, and
							// the three columns before it become 1, 2 and 3.
							GridColumn gridColumn = DataGrid.Columns.Where((GridColumn c) => c.HeaderText == column.Header).FirstOrDefault();
							if (gridColumn != null)
							{
								column.DisplayIndex = DataGrid.Columns.IndexOf(gridColumn);
							}
							// Column models are matched by ID and take the same index; a profile
							// column with no grid column keeps its old index.
							GridColumnModel columnModel = ColumnItems.Where((GridColumnModel vr) => vr.ID == column.ID).FirstOrDefault();
							if (columnModel != null)
							{
								columnModel.DisplayIndex = column.DisplayIndex;
							}
						}
						UpdateFrozenColumns();
						// When ColumnSelectorSort is 0, the network list view is re-sorted by this
						// property, ascending by default, and then refreshed.
						if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ColumnSelectorSort == 0)
						{
							CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Clear();
							CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Add(new SortDescription
							{
								PropertyName = StringTable.Get(1626843529)
							});
							CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).Refresh();
						}
					}
				}
				catch (Exception e2)
				{
					WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e2);
				}
				// Set after the catch, so events are enabled again even when the update threw.
				EventsEnabled = true;
			}
		}
	}
}
