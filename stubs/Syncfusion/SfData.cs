// Stand-in for Syncfusion.Data.WPF (not served by NuGet): the record, group and sort types that WinFi's
// grid, comparers and exporters use. Only the members WinFi calls; the records come from SfDataGrid's view.
using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Data
{
    /// <summary>A comparer that knows the direction of the column it sorts.</summary>
    public interface ISortDirection
    {
        ListSortDirection SortDirection { get; set; }
    }

    /// <summary>One group of rows: its key (the converted value), level (1 = outermost) and row count.</summary>
    public class Group
    {
        public object Key { get; set; }
        public int Level { get; set; }
        public int ItemsCount { get; set; }
        public object SummaryDetails { get; set; }
    }

    /// <summary>Compares boxed values in their natural order.</summary>
    public sealed class Comparer
    {
        public static readonly Comparer Default = new Comparer();

        public int Compare(object a, object b)
        {
            return System.Collections.Comparer.Default.Compare(a, b);
        }
    }

    /// <summary>Ties a comparer to a property; the grid sorts that property's rows and groups through it.</summary>
    public class SortComparer
    {
        public string PropertyName { get; set; }
        public IComparer<object> Comparer { get; set; }
    }

    public class SortComparers : List<SortComparer>
    {
    }

    /// <summary>Caption summaries; WinFi's grid has no summary rows, so there is no text.</summary>
    public static class SummaryCreator
    {
        public static string GetSummaryDisplayTextForRow(object summaryDetails, object view, string header)
        {
            return string.Empty;
        }

        public static string GetSummaryDisplayText(object summaryDetails, string mappingName, object view)
        {
            return string.Empty;
        }
    }

    /// <summary>One row of the grid's view.</summary>
    public class RecordEntry
    {
        public object Data { get; set; }
    }

    public class RecordsListBase : List<RecordEntry>
    {
    }

    /// <summary>The rows that pass the filter, in the view's order.</summary>
    public class RecordsList : RecordsListBase
    {
    }
}

namespace Syncfusion.Data.Extensions
{
    internal static class ExtensionsNamespace
    {
    }
}
