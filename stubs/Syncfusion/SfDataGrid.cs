// Stand-in for Syncfusion.SfGrid.WPF's SfDataGrid (not served by NuGet). It shows the rows for real through an inner
// WPF DataGrid on a ListCollectionView: columns, filter, sorting through the SortComparers, grouping through the
// group converters and the caption renderer, a group drop area, selection, cell tap, editing and column dragging;
// the rows scroll themselves (header row and frozen columns stay put). Only the members WinFi calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid.Cells;

namespace Syncfusion.UI.Xaml.Grid
{
    public class SfDataGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(SfDataGrid),
            new FrameworkPropertyMetadata(null, (d, e) => ((SfDataGrid)d).OnItemsSourceChanged()));

        internal readonly System.Windows.Controls.DataGrid Rows = new System.Windows.Controls.DataGrid
        {
            AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false, SelectionMode = DataGridSelectionMode.Single,
            HeadersVisibility = DataGridHeadersVisibility.Column, GridLinesVisibility = DataGridGridLinesVisibility.Horizontal,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden, VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
        };

        /// <summary>The group drop area above the rows: the grouped columns, or a hint while there are none.</summary>
        internal readonly Border GroupDropArea = new Border { Visibility = Visibility.Collapsed, MinHeight = 30, BorderThickness = new Thickness(0, 0, 0, 1), BorderBrush = Brushes.Gray, Child = new WrapPanel() };

        private bool syncing;
        private GridSummaryRow captionSummaryRow;
        private ContextMenu recordContextMenu;
        private DataGridColumn draggedColumn;
        private int draggedIndex;
        private bool endingEdit;

        static SfDataGrid()
        {
            FrameworkElementFactory scroller = new FrameworkElementFactory(typeof(ScrollViewer));
            scroller.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            scroller.AppendChild(new FrameworkElementFactory(typeof(VisualContainer)));
            TemplateProperty.OverrideMetadata(typeof(SfDataGrid), new FrameworkPropertyMetadata(new ControlTemplate(typeof(SfDataGrid)) { VisualTree = scroller }));
        }

        public SfDataGrid()
        {
            Columns.CollectionChanged += OnColumnsChanged;
            GroupColumnDescriptions.CollectionChanged += (s, e) => { ApplyGrouping(); ShowGroups(); };
            ShowGroups();
            DockPanel.SetDock(GroupDropArea, Dock.Top);
            VirtualizingPanel.SetScrollUnit(Rows, ScrollUnit.Pixel);
            Rows.GroupStyle.Add(new GroupStyle { HeaderTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(GridCaptionSummaryCell)) } });
            Rows.Sorting += OnRowsSorting;
            Rows.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(e.AddedItems.Cast<object>().Select(o => (object)new GridRowInfo { RowData = o }).ToList()));
            Rows.PreviewMouseLeftButtonUp += OnRowsMouseUp;
            Rows.BeginningEdit += (s, e) => CurrentCellBeginEdit?.Invoke(this, new CurrentCellBeginEditEventArgs());
            Rows.CellEditEnding += OnRowsCellEditEnding;
            Rows.ColumnReordered += OnRowsColumnReordered;
            Rows.ColumnReordering += (s, e) => { draggedColumn = e.Column; draggedIndex = e.Column.DisplayIndex; };
            Rows.ColumnHeaderDragCompleted += OnRowsColumnHeaderDragCompleted;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public GridQueryableCollectionViewWrapper View { get; private set; }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; } = new ObservableCollection<GroupColumnDescription>();

        public ObservableCollection<SortColumnDescription> SortColumnDescriptions { get; } = new ObservableCollection<SortColumnDescription>();

        public SortComparers SortComparers { get; } = new SortComparers();

        public Dictionary<string, object> CellRenderers { get; } = new Dictionary<string, object> { { "CaptionSummary", new GridCaptionSummaryCellRenderer() } };

        public bool ShowGroupDropArea
        {
            get { return GroupDropArea.Visibility == Visibility.Visible; }
            set { GroupDropArea.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsGroupDropAreaExpanded { get; set; }

        public bool AutoGenerateColumns { get; set; }

        public bool AllowGrouping { get; set; } = true;

        public bool AllowSorting { get; set; } = true;

        public string GroupCaptionTextFormat { get; set; } = "{ColumnName} : {Key} - {ItemsCount} Items";

        public GridColumn CurrentColumn { get; set; }

        public GridSummaryRow CaptionSummaryRow
        {
            get { return captionSummaryRow; }
            set { captionSummaryRow = value; }
        }

        public object SelectedItem
        {
            get { return Rows.SelectedItem; }
            set { Rows.SelectedItem = value; }
        }

        public int SelectedIndex
        {
            get { return Rows.SelectedIndex; }
            set { Rows.SelectedIndex = value; }
        }

        public int FrozenColumnCount
        {
            get { return Rows.FrozenColumnCount; }
            set { Rows.FrozenColumnCount = Math.Max(0, Math.Min(value, Rows.Columns.Count)); }
        }

        /// <summary>The context menu of the rows (not of the headers).</summary>
        public ContextMenu RecordContextMenu
        {
            get { return recordContextMenu; }
            set
            {
                recordContextMenu = value;
                Style rowStyle = new Style(typeof(DataGridRow));
                if (value != null)
                {
                    rowStyle.Setters.Add(new Setter(ContextMenuProperty, value));
                }
                Rows.RowStyle = rowStyle;
            }
        }

        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<GridSortColumnsChangedEventArgs> SortColumnsChanged;
        public event EventHandler<QueryColumnDraggingEventArgs> QueryColumnDragging;
        public event EventHandler<CurrentCellBeginEditEventArgs> CurrentCellBeginEdit;
        public event EventHandler<CurrentCellEndEditEventArgs> CurrentCellEndEdit;
        public event EventHandler<GridCellTappedEventArgs> CellTapped;

        /// <summary>Puts the group drop area and the rows into the template's container.</summary>
        internal void Attach(VisualContainer container)
        {
            (VisualTreeHelper.GetParent(Rows) as Panel)?.Children.Clear();
            container.Children.Add(new DockPanel { Children = { GroupDropArea, Rows } });
        }

        /// <summary>The template's ScrollViewer leaves the scrolling to its VisualContainer, that is to the rows.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (VisualChildrenCount > 0 && GetVisualChild(0) is ScrollViewer scroller)
            {
                scroller.CanContentScroll = true;
            }
        }

        private void OnItemsSourceChanged()
        {
            View = ItemsSource is IList list ? new GridQueryableCollectionViewWrapper(list, this) : null;
            Rows.ItemsSource = View;
            ApplyGrouping();
        }

        internal IComparer<object> GetComparer(string propertyName)
        {
            return SortComparers.FirstOrDefault(c => c.PropertyName == propertyName)?.Comparer;
        }

        /// <summary>Sorting changed in the view: sort glyphs, SortColumnDescriptions, group order, event.</summary>
        internal void OnSortChanged()
        {
            SortColumnDescriptions.Clear();
            foreach (SortDescription sort in View.SortDescriptions)
            {
                SortColumnDescriptions.Add(new SortColumnDescription { ColumnName = sort.PropertyName, SortDirection = sort.Direction });
            }
            foreach (GridColumn column in Columns)
            {
                SortDescription? sort = View.SortDescriptions.Cast<SortDescription?>().FirstOrDefault(s => s.Value.PropertyName == column.MappingName);
                column.Inner.SortDirection = sort?.Direction;
            }
            ApplyGrouping();
            SortColumnsChanged?.Invoke(this, new GridSortColumnsChangedEventArgs());
        }

        /// <summary>A header click sorts by that column (with Shift: adds it), ascending first, then descending, then unsorted.</summary>
        private void OnRowsSorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;
            if (!AllowSorting || View == null)
            {
                return;
            }
            string name = e.Column.SortMemberPath;
            SortDescription? current = View.SortDescriptions.Cast<SortDescription?>().FirstOrDefault(s => s.Value.PropertyName == name);
            using (View.DeferRefresh())
            {
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
                {
                    View.SortDescriptions.Clear();
                }
                else if (current.HasValue)
                {
                    View.SortDescriptions.Remove(current.Value);
                }
                if (current?.Direction != ListSortDirection.Descending)
                {
                    View.SortDescriptions.Add(new SortDescription(name, current.HasValue ? ListSortDirection.Descending : ListSortDirection.Ascending));
                }
            }
        }

        /// <summary>View.GroupDescriptions follow GroupColumnDescriptions (converter per column, group order by the column's comparer).</summary>
        internal void ApplyGrouping()
        {
            if (View == null || syncing)
            {
                return;
            }
            syncing = true;
            try
            {
                using (View.DeferRefresh())
                {
                    View.GroupDescriptions.Clear();
                    foreach (GroupColumnDescription description in GroupColumnDescriptions)
                    {
                        description.Owner = this;
                        View.GroupDescriptions.Add(new ColumnGroupDescription(description, this));
                    }
                }
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>Group descriptions removed from the view directly leave GroupColumnDescriptions too.</summary>
        internal void OnViewGroupsChanged()
        {
            if (syncing)
            {
                return;
            }
            syncing = true;
            try
            {
                List<string> names = View.GroupDescriptions.OfType<PropertyGroupDescription>().Select(g => g.PropertyName).ToList();
                foreach (GroupColumnDescription description in GroupColumnDescriptions.Where(d => !names.Contains(d.ColumnName)).ToList())
                {
                    GroupColumnDescriptions.Remove(description);
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (syncing)
            {
                return;
            }
            Rows.Columns.Clear();
            foreach (GridColumn column in Columns)
            {
                column.Owner = this;
                Rows.Columns.Add(column.CreateInner());
            }
        }

        private void OnRowsColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            if (OverGroupDropArea())
            {
                e.Column.DisplayIndex = draggedIndex;
                return;
            }
            syncing = true;
            try
            {
                List<GridColumn> ordered = Columns.OrderBy(c => c.Inner.DisplayIndex).ToList();
                for (int i = 0; i < ordered.Count; i++)
                {
                    Columns.Move(Columns.IndexOf(ordered[i]), i);
                }
            }
            finally
            {
                syncing = false;
            }
            QueryColumnDragging?.Invoke(this, new QueryColumnDraggingEventArgs { Reason = QueryColumnDraggingReason.Dropped });
        }

        /// <summary>A column header dropped on the group drop area groups by that column.</summary>
        private void OnRowsColumnHeaderDragCompleted(object sender, DragCompletedEventArgs e)
        {
            GridColumn column = Columns.FirstOrDefault(c => c.Inner == draggedColumn);
            if (!e.Canceled && AllowGrouping && column != null && OverGroupDropArea() && !GroupColumnDescriptions.Any(d => d.ColumnName == column.MappingName))
            {
                GroupColumnDescriptions.Add(new GroupColumnDescription { ColumnName = column.MappingName });
            }
        }

        private bool OverGroupDropArea()
        {
            return ShowGroupDropArea && new Rect(GroupDropArea.RenderSize).Contains(Mouse.GetPosition(GroupDropArea));
        }

        private void ShowGroups()
        {
            WrapPanel groups = (WrapPanel)GroupDropArea.Child;
            groups.Children.Clear();
            foreach (GroupColumnDescription description in GroupColumnDescriptions)
            {
                groups.Children.Add(new Border { BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Margin = new Thickness(4), Padding = new Thickness(6, 2, 6, 2), Child = new TextBlock { Text = Columns[description.ColumnName]?.HeaderText ?? description.ColumnName } });
            }
            if (groups.Children.Count == 0)
            {
                groups.Children.Add(new TextBlock { Text = "Drag a column header here to group by that column", Margin = new Thickness(6) });
            }
        }

        /// <summary>Syncfusion's grid has no row transaction: a cell edit that ends ends its row's edit with it (the cell ends first, the
        /// typed text in the row or Esc's old text back; the row is then committed, as a row that is no IEditableObject can't be
        /// cancelled, which closes the view's EditItem), and CurrentCellEndEdit follows at once, while the edited row is still selected.</summary>
        private void OnRowsCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (endingEdit)
            {
                return;
            }
            endingEdit = true;
            try
            {
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    Rows.CancelEdit(DataGridEditingUnit.Cell);
                }
                Rows.CommitEdit(DataGridEditingUnit.Row, true);
            }
            finally
            {
                endingEdit = false;
            }
            CurrentCellEndEdit?.Invoke(this, new CurrentCellEndEditEventArgs());
        }

        private void OnRowsMouseUp(object sender, MouseButtonEventArgs e)
        {
            DependencyObject element = e.OriginalSource as DependencyObject;
            while (element != null && !(element is DataGridCell))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            if (element is DataGridCell cell)
            {
                int column = Columns.IndexOf(Columns.FirstOrDefault(c => c.Inner == cell.Column));
                CellTapped?.Invoke(this, new GridCellTappedEventArgs { RowColumnIndex = new RowColumnIndex(Rows.Items.IndexOf(cell.DataContext) + 1, column) });
            }
        }
    }

    /// <summary>The grid's view of its rows.</summary>
    public class GridQueryableCollectionViewWrapper : ListCollectionView
    {
        private readonly SfDataGrid grid;
        private readonly SortDescriptionCollection sorts = new SortDescriptionCollection();

        public GridQueryableCollectionViewWrapper(IList list, SfDataGrid grid) : base(list)
        {
            this.grid = grid;
            ((INotifyCollectionChanged)sorts).CollectionChanged += (s, e) => ApplySort();
            ((INotifyCollectionChanged)GroupDescriptions).CollectionChanged += (s, e) => grid.OnViewGroupsChanged();
        }

        /// <summary>The sort columns; the rows are ordered through the grid's SortComparers where one is set for a column.</summary>
        public override SortDescriptionCollection SortDescriptions
        {
            get { return sorts; }
        }

        /// <summary>The rows that pass the filter, in the view's order.</summary>
        public RecordsList Records
        {
            get
            {
                RecordsList records = new RecordsList();
                foreach (object item in (IEnumerable)this)
                {
                    records.Add(new RecordEntry { Data = item });
                }
                return records;
            }
        }

        public void RefreshFilter(bool updateSelection = false)
        {
            Refresh();
        }

        private void ApplySort()
        {
            CustomSort = sorts.Count == 0 ? null : new RowComparer(sorts.ToList(), grid);
            grid.OnSortChanged();
        }

        private sealed class RowComparer : IComparer
        {
            private readonly List<SortDescription> sorts;
            private readonly SfDataGrid grid;

            public RowComparer(List<SortDescription> sorts, SfDataGrid grid)
            {
                this.sorts = sorts;
                this.grid = grid;
            }

            public int Compare(object x, object y)
            {
                foreach (SortDescription sort in sorts)
                {
                    IComparer<object> comparer = grid.GetComparer(sort.PropertyName);
                    int result;
                    if (comparer != null)
                    {
                        if (comparer is ISortDirection direction)
                        {
                            direction.SortDirection = sort.Direction;
                        }
                        result = comparer.Compare(x, y);
                    }
                    else
                    {
                        result = System.Collections.Comparer.Default.Compare(GridColumn.ReadValue(x, sort.PropertyName), GridColumn.ReadValue(y, sort.PropertyName));
                        result = sort.Direction == ListSortDirection.Descending ? -result : result;
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return 0;
            }
        }
    }

    /// <summary>Groups by a column: the key is the column converter's text for the whole row, else the column's value.</summary>
    internal sealed class ColumnGroupDescription : PropertyGroupDescription
    {
        private readonly GroupColumnDescription description;

        public ColumnGroupDescription(GroupColumnDescription description, SfDataGrid grid) : base(description.ColumnName)
        {
            this.description = description;
            IComparer<object> comparer = grid.GetComparer(description.ColumnName);
            SortDescription? sort = grid.View.SortDescriptions.Cast<SortDescription?>().FirstOrDefault(s => s.Value.PropertyName == description.ColumnName);
            if (comparer != null)
            {
                CustomSort = new GroupComparer(comparer, sort?.Direction ?? ListSortDirection.Ascending);
            }
            else
            {
                SortDescriptions.Add(new SortDescription(nameof(CollectionViewGroup.Name), sort?.Direction ?? ListSortDirection.Ascending));
            }
        }

        public override object GroupNameFromItem(object item, int level, CultureInfo culture)
        {
            return description.Converter != null ? description.Converter.Convert(item, typeof(object), null, culture) : base.GroupNameFromItem(item, level, culture);
        }

        private sealed class GroupComparer : IComparer
        {
            private readonly IComparer<object> comparer;
            private readonly ListSortDirection direction;

            public GroupComparer(IComparer<object> comparer, ListSortDirection direction)
            {
                this.comparer = comparer;
                this.direction = direction;
            }

            public int Compare(object x, object y)
            {
                if (comparer is ISortDirection sortDirection)
                {
                    sortDirection.SortDirection = direction;
                }
                return comparer.Compare(new Group { Key = ((CollectionViewGroup)x).Name }, new Group { Key = ((CollectionViewGroup)y).Name });
            }
        }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string mappingName]
        {
            get { return this.FirstOrDefault(c => c.MappingName == mappingName); }
        }
    }

    public class GridSummaryRow
    {
        public bool ShowSummaryInRow { get; set; }
    }

    public enum GridLengthUnitType
    {
        None, Auto, AutoWithLastColumnFill, SizeToCells, SizeToHeader, Star
    }

    /// <summary>A column: header, the row member it shows, visibility and header tooltip.</summary>
    public class GridColumn : DependencyObject
    {
        private string headerText;
        private bool isHidden;
        private bool showHeaderToolTip;

        internal SfDataGrid Owner;
        internal DataGridTemplateColumn Inner;

        public string MappingName { get; set; }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; UpdateHeader(); }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set
            {
                isHidden = value;
                if (Inner != null)
                {
                    Inner.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        public bool ShowHeaderToolTip
        {
            get { return showHeaderToolTip; }
            set { showHeaderToolTip = value; UpdateHeader(); }
        }

        public double ActualWidth
        {
            get { return Inner?.ActualWidth ?? 0d; }
        }

        internal static object ReadValue(object item, string path)
        {
            object value = item;
            foreach (string part in (path ?? string.Empty).Split('.'))
            {
                value = value?.GetType().GetProperty(part)?.GetValue(value) ?? value?.GetType().GetField(part)?.GetValue(value);
            }
            return value;
        }

        internal virtual DataGridTemplateColumn CreateInner()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(MappingName));
            Inner = new DataGridTemplateColumn
            {
                SortMemberPath = MappingName, CellTemplate = new DataTemplate { VisualTree = text }, IsReadOnly = true,
                Visibility = isHidden ? Visibility.Collapsed : Visibility.Visible,
            };
            UpdateHeader();
            return Inner;
        }

        private void UpdateHeader()
        {
            if (Inner != null)
            {
                DataTemplate toolTip = (this as GridTextColumn)?.HeaderToolTipTemplate;
                Inner.Header = new TextBlock { Text = headerText, ToolTip = showHeaderToolTip && toolTip != null ? new ContentControl { ContentTemplate = toolTip, Content = this } : null };
            }
        }
    }

    public class GridTextColumn : GridColumn
    {
        public bool AllowEditing { get; set; }
        public double Width { get; set; } = double.NaN;
        public double MinimumWidth { get; set; }
        public double MaximumWidth { get; set; } = double.PositiveInfinity;
        public DataTemplate HeaderToolTipTemplate { get; set; }
        public DataTemplate CellTemplate { get; set; }
        public GridLengthUnitType ColumnSizer { get; set; }

        internal override DataGridTemplateColumn CreateInner()
        {
            DataGridTemplateColumn inner = base.CreateInner();
            if (CellTemplate != null)
            {
                inner.CellTemplate = CellTemplate;
            }
            if (AllowEditing)
            {
                FrameworkElementFactory box = new FrameworkElementFactory(typeof(TextBox));
                box.SetBinding(TextBox.TextProperty, new Binding(MappingName) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
                inner.CellEditingTemplate = new DataTemplate { VisualTree = box };
                inner.IsReadOnly = false;
            }
            inner.MinWidth = MinimumWidth;
            inner.MaxWidth = MaximumWidth;
            inner.Width = double.IsNaN(Width) || Width <= 0d ? DataGridLength.Auto : new DataGridLength(Width);
            return inner;
        }
    }

    public class GroupColumnDescription
    {
        private IValueConverter converter;

        internal SfDataGrid Owner;

        public string ColumnName { get; set; }

        /// <summary>Turns a row into its group key.</summary>
        public IValueConverter Converter
        {
            get { return converter; }
            set { converter = value; Owner?.ApplyGrouping(); }
        }
    }

    public class SortColumnDescription
    {
        public string ColumnName { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    public struct RowColumnIndex
    {
        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }

    public class GridRowInfo
    {
        public object RowData { get; set; }
    }

    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(IList<object> addedItems)
        {
            AddedItems = addedItems;
        }

        public IList<object> AddedItems { get; }
    }

    public class GridCellTappedEventArgs : EventArgs
    {
        public RowColumnIndex RowColumnIndex { get; set; }
    }

    public class CurrentCellBeginEditEventArgs : EventArgs
    {
    }

    public class CurrentCellEndEditEventArgs : EventArgs
    {
    }

    public class GridSortColumnsChangedEventArgs : EventArgs
    {
    }

    public enum QueryColumnDraggingReason
    {
        DragStarting, DragStarted, Dragging, Dropping, Dropped
    }

    public class QueryColumnDraggingEventArgs : EventArgs
    {
        public QueryColumnDraggingReason Reason { get; set; }
    }

    /// <summary>The rows' container in the grid's template. It takes the size its ScrollViewer shows and hands that
    /// ScrollViewer's scrolling to the rows' own scroller, so the header row and frozen columns stay put.</summary>
    public class VisualContainer : System.Windows.Controls.Grid, IScrollInfo
    {
        private ScrollViewer rows;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            (TemplatedParent as SfDataGrid)?.Attach(this);
            AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(OnRowsScrollChanged));
        }

        private void OnRowsScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.OriginalSource is ScrollViewer scroller && scroller.TemplatedParent == (TemplatedParent as SfDataGrid)?.Rows)
            {
                rows = scroller;
                ScrollOwner?.InvalidateScrollInfo();
            }
        }

        public bool CanVerticallyScroll { get; set; }
        public bool CanHorizontallyScroll { get; set; }
        public ScrollViewer ScrollOwner { get; set; }
        public double ExtentWidth => rows?.ExtentWidth ?? 0d;
        public double ExtentHeight => rows?.ExtentHeight ?? 0d;
        public double ViewportWidth => rows?.ViewportWidth ?? 0d;
        public double ViewportHeight => rows?.ViewportHeight ?? 0d;
        public double HorizontalOffset => rows?.HorizontalOffset ?? 0d;
        public double VerticalOffset => rows?.VerticalOffset ?? 0d;
        public void LineUp() => rows?.LineUp();
        public void LineDown() => rows?.LineDown();
        public void LineLeft() => rows?.LineLeft();
        public void LineRight() => rows?.LineRight();
        public void PageUp() => rows?.PageUp();
        public void PageDown() => rows?.PageDown();
        public void PageLeft() => rows?.PageLeft();
        public void PageRight() => rows?.PageRight();
        public void MouseWheelUp() => rows?.LineUp();
        public void MouseWheelDown() => rows?.LineDown();
        public void MouseWheelLeft() => rows?.LineLeft();
        public void MouseWheelRight() => rows?.LineRight();
        public void SetHorizontalOffset(double offset) => rows?.ScrollToHorizontalOffset(offset);
        public void SetVerticalOffset(double offset) => rows?.ScrollToVerticalOffset(offset);
        public Rect MakeVisible(Visual visual, Rect rectangle) => rectangle;
    }

    public class DataColumnBase
    {
        public GridColumn GridColumn { get; set; }
    }

    /// <summary>A group's caption row; its content comes from the grid's "CaptionSummary" renderer.</summary>
    public class GridCaptionSummaryCell : ContentControl
    {
        public GridCaptionSummaryCell()
        {
            DataContextChanged += (s, e) => Render();
            Loaded += (s, e) => Render();
        }

        private void Render()
        {
            DependencyObject element = this;
            while (element != null && !(element is SfDataGrid))
            {
                element = VisualTreeHelper.GetParent(element);
            }
            if (!(element is SfDataGrid grid) || !(DataContext is CollectionViewGroup viewGroup) || grid.View?.Groups == null)
            {
                return;
            }
            int level = LevelOf(grid.View.Groups, viewGroup, 1);
            Group group = new Group { Key = viewGroup.Name, ItemsCount = viewGroup.ItemCount, Level = level };
            string columnName = (grid.View.GroupDescriptions.ElementAtOrDefault(level - 1) as PropertyGroupDescription)?.PropertyName;
            GridCaptionSummaryCellRenderer renderer = grid.CellRenderers.TryGetValue("CaptionSummary", out object value) ? value as GridCaptionSummaryCellRenderer : null;
            renderer ??= new GridCaptionSummaryCellRenderer();
            renderer.DataGrid = grid;
            renderer.OnInitializeEditElement(new DataColumnBase { GridColumn = grid.Columns[columnName] }, this, group);
        }

        private static int LevelOf(IEnumerable groups, CollectionViewGroup target, int level)
        {
            foreach (CollectionViewGroup group in groups.OfType<CollectionViewGroup>())
            {
                if (group == target)
                {
                    return level;
                }
                int inner = group.IsBottomLevel ? 0 : LevelOf(group.Items, target, level + 1);
                if (inner > 0)
                {
                    return inner;
                }
            }
            return 0;
        }
    }

    public static class GridIndexResolver
    {
        /// <summary>Row index of a record: the header row is row 0.</summary>
        public static int ResolveToRowIndex(SfDataGrid grid, object record)
        {
            return grid.Rows.Items.IndexOf(record) + 1;
        }

        public static int ResolveToRecordIndex(SfDataGrid grid, int rowIndex)
        {
            return rowIndex - 1;
        }
    }
}

namespace Syncfusion.UI.Xaml.Grid.Cells
{
    /// <summary>Fills a group caption from GroupCaptionTextFormat; WinFi's GroupCaptionRenderer overrides it.</summary>
    public class GridCaptionSummaryCellRenderer
    {
        public GridCaptionSummaryCellRenderer()
        {
        }

        public SfDataGrid DataGrid { get; internal set; }

        public virtual void OnInitializeEditElement(DataColumnBase dataColumn, GridCaptionSummaryCell cell, object dataContext)
        {
            if (dataContext is Group group)
            {
                cell.Content = DataGrid.GroupCaptionTextFormat.Replace("{ColumnName}", dataColumn.GridColumn?.HeaderText).Replace("{Key}", Convert.ToString(group.Key)).Replace("{ItemsCount}", group.ItemsCount.ToString());
            }
        }

        public virtual void OnUpdateEditBinding(DataColumnBase dataColumn, GridCaptionSummaryCell cell, object dataContext)
        {
            OnInitializeEditElement(dataColumn, cell, dataContext);
        }
    }
}

namespace Syncfusion.UI.Xaml.Utility
{
    /// <summary>A command that runs an action.</summary>
    public class BaseCommand : ICommand
    {
        private readonly Action<object> execute;

        public BaseCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
