// Stand-in for Syncfusion.SfTreeGrid.WPF's SfTreeGrid (not served by NuGet). It shows the tree for real: the nodes
// that are visible (their parents expanded, the filter passed by them or by one of their descendants) are the rows
// of an inner WPF DataGrid, indented by level, with the columns that the XAML declares. Only the members WinFi calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.TreeGrid")]

namespace Syncfusion.UI.Xaml.TreeGrid
{
    public class SfTreeGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(SfTreeGrid),
            new FrameworkPropertyMetadata(null, (d, e) => ((SfTreeGrid)d).OnItemsSourceChanged((IEnumerable)e.OldValue)));

        private readonly DataGrid rows = new DataGrid
        {
            AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single,
            HeadersVisibility = DataGridHeadersVisibility.Column, GridLinesVisibility = DataGridGridLinesVisibility.None,
        };

        private readonly List<TreeNode> visible = new List<TreeNode>();

        public SfTreeGrid()
        {
            View = new TreeGridView(this);
            Columns.CollectionChanged += (s, e) => BuildColumns();
            rows.SelectionChanged += (s, e) => SelectedItem = rows.SelectedItem;
            AddVisualChild(rows);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string ChildPropertyName { get; set; }

        public bool AutoGenerateColumns { get; set; }

        public TreeGridColumns Columns { get; } = new TreeGridColumns();

        public object SelectedItem { get; set; }

        public TreeGridView View { get; }

        public event EventHandler<NodeExpandedEventArgs> NodeExpanded;

        public event EventHandler<NodeCollapsedEventArgs> NodeCollapsed;

        public void ExpandNode(int rowIndex) => SetExpanded(rowIndex, true);

        public void CollapseNode(int rowIndex) => SetExpanded(rowIndex, false);

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => rows;

        protected override Size MeasureOverride(Size constraint)
        {
            rows.Measure(constraint);
            return rows.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            rows.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        internal int IndexOf(TreeNode node) => visible.IndexOf(node);

        internal TreeNode NodeAt(int rowIndex) => rowIndex >= 0 && rowIndex < visible.Count ? visible[rowIndex] : null;

        internal TreeNode FindNode(object item) => visible.FirstOrDefault(n => ReferenceEquals(n.Item, item));

        internal IEnumerable ChildrenOf(object item)
        {
            return ChildPropertyName == null ? null : item?.GetType().GetProperty(ChildPropertyName)?.GetValue(item) as IEnumerable;
        }

        internal void Rebuild()
        {
            View.Nodes.Clear();
            if (ItemsSource != null)
            {
                foreach (object item in ItemsSource)
                {
                    View.Nodes.Add(new TreeNode(this, item, null));
                }
            }
            RefreshRows();
        }

        internal void RefreshRows()
        {
            visible.Clear();
            foreach (TreeNode node in View.Nodes)
            {
                AddVisible(node);
            }
            rows.ItemsSource = visible.Select(n => n.Item).ToList();
        }

        private void AddVisible(TreeNode node)
        {
            if (!node.PassesFilter(View.Filter))
            {
                return;
            }
            visible.Add(node);
            if (node.IsExpanded)
            {
                foreach (TreeNode child in node.ChildNodes)
                {
                    AddVisible(child);
                }
            }
        }

        private void SetExpanded(int rowIndex, bool expanded)
        {
            TreeNode node = NodeAt(rowIndex);
            if (node == null || node.IsExpanded == expanded)
            {
                return;
            }
            node.IsExpanded = expanded;
            RefreshRows();
            if (expanded)
            {
                NodeExpanded?.Invoke(this, new NodeExpandedEventArgs { Node = node });
            }
            else
            {
                NodeCollapsed?.Invoke(this, new NodeCollapsedEventArgs { Node = node });
            }
        }

        private void OnItemsSourceChanged(IEnumerable oldValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnRootsChanged;
            }
            if (ItemsSource is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged += OnRootsChanged;
            }
            Rebuild();
        }

        private void OnRootsChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        private void BuildColumns()
        {
            rows.Columns.Clear();
            bool first = true;
            foreach (TreeGridColumn column in Columns)
            {
                rows.Columns.Add(column.CreateColumn(this, first));
                first = false;
            }
        }

        // Indents the first column's cell by the level of the row's node.
        internal sealed class IndentConverter : IValueConverter
        {
            private readonly SfTreeGrid grid;

            public IndentConverter(SfTreeGrid grid) => this.grid = grid;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return new Thickness(16 * (grid.FindNode(value)?.Level ?? 0), 0, 0, 0);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
        }
    }

    public class TreeGridView
    {
        private readonly SfTreeGrid grid;

        internal TreeGridView(SfTreeGrid grid) => this.grid = grid;

        public List<TreeNode> Nodes { get; } = new List<TreeNode>();

        public Predicate<object> Filter { get; set; }

        public void RefreshFilter() => grid.RefreshRows();
    }

    public class TreeNode
    {
        private readonly SfTreeGrid grid;

        internal TreeNode(SfTreeGrid grid, object item, TreeNode parent)
        {
            this.grid = grid;
            Item = item;
            Level = parent == null ? 0 : parent.Level + 1;
            BuildChildren();
            if (item is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += OnItemPropertyChanged;
            }
        }

        public object Item { get; }

        public int Level { get; }

        public bool IsExpanded { get; internal set; }

        public List<TreeNode> ChildNodes { get; } = new List<TreeNode>();

        public bool HasChildNodes => ChildNodes.Count > 0;

        internal bool PassesFilter(Predicate<object> filter)
        {
            return filter == null || filter(Item) || ChildNodes.Any(c => c.PassesFilter(filter));
        }

        private void BuildChildren()
        {
            ChildNodes.Clear();
            IEnumerable children = grid.ChildrenOf(Item);
            if (children != null)
            {
                foreach (object child in children)
                {
                    ChildNodes.Add(new TreeNode(grid, child, this));
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == grid.ChildPropertyName)
            {
                BuildChildren();
                grid.RefreshRows();
            }
        }
    }

    public class NodeExpandedEventArgs : EventArgs
    {
        public TreeNode Node { get; set; }
    }

    public class NodeCollapsedEventArgs : EventArgs
    {
        public TreeNode Node { get; set; }
    }

    public class TreeGridColumns : System.Collections.ObjectModel.ObservableCollection<TreeGridColumn>
    {
    }

    public abstract class TreeGridColumn : DependencyObject
    {
        public string MappingName { get; set; }

        internal abstract DataGridColumn CreateColumn(SfTreeGrid grid, bool indented);

        // A cell that shows the content through the template, indented by the node's level in the first column.
        protected DataTemplate Indent(SfTreeGrid grid, DataTemplate content, bool indented)
        {
            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetBinding(ContentPresenter.ContentProperty, new Binding());
            presenter.SetValue(ContentPresenter.ContentTemplateProperty, content);
            if (indented)
            {
                presenter.SetBinding(FrameworkElement.MarginProperty, new Binding { Converter = new SfTreeGrid.IndentConverter(grid) });
            }
            return new DataTemplate { VisualTree = presenter };
        }
    }

    public class TreeGridTemplateColumn : TreeGridColumn
    {
        public DataTemplate CellTemplate { get; set; }

        internal override DataGridColumn CreateColumn(SfTreeGrid grid, bool indented)
        {
            return new DataGridTemplateColumn { Header = MappingName, CellTemplate = Indent(grid, CellTemplate, indented) };
        }
    }

    public class TreeGridTextColumn : TreeGridColumn
    {
        internal override DataGridColumn CreateColumn(SfTreeGrid grid, bool indented)
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(MappingName));
            return new DataGridTemplateColumn { Header = MappingName, CellTemplate = Indent(grid, new DataTemplate { VisualTree = text }, indented) };
        }
    }

    public static class TreeGridIndexResolver
    {
        public static int ResolveToRowIndex(SfTreeGrid grid, TreeNode node) => grid.IndexOf(node);

        public static int ResolveToRowIndex(SfTreeGrid grid, object item) => grid.IndexOf(grid.FindNode(item));

        public static TreeNode GetNodeAtRowIndex(SfTreeGrid grid, int rowIndex) => grid.NodeAt(rowIndex);
    }
}
