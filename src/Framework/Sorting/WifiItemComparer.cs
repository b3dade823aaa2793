using System;
using System.Collections.Generic;
using System.ComponentModel;
using Spectrum.Views;
using Syncfusion.Data;
using WinFi;

/// <summary>
///     Provides custom sorting and grouping on WiFi grids
/// </summary>
/// <seealso cref="System.Collections.Generic.IComparer{object}" />
/// <seealso cref="Syncfusion.Data.ISortDirection" />
public sealed class WifiItemComparer : IComparer<object>, ISortDirection
{
    private static string THIS_CLASS = StringTable.GetString(1626813789);

    private ListSortDirection sortDirection;

    /// <summary>
    ///     Comparer used for value comparison
    /// </summary>
    public Syncfusion.Data.Comparer ValueComparer;

    /// <summary>
    ///     Default WifiItemComparer constructor
    /// </summary>
    public WifiItemComparer()
    {
        ValueComparer = Syncfusion.Data.Comparer.Default;
    }

    /// <summary>
    ///     Gets or sets custom comparer sort direction
    /// </summary>
    public ListSortDirection SortDirection
    {
        get => sortDirection;
        set => sortDirection = value;
    }

    /// <summary>
    ///     Maps a group key to its sort order
    /// </summary>
    /// <param name="key">String value to compare</param>
    /// <returns>Sort order of the key</returns>
    private int GetKeyValue(string key)
    {
        try
        {
            if (key.Equals(StringTable.GetString(1626813802))) return 0;
            if (key.Equals(StringTable.GetString(1626813799))) return 1;
            if (key.Equals(StringTable.GetString(1626813808))) return 2;
            if (key.Equals(StringTable.GetString(1626813773))) return 3;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(THIS_CLASS, WinFiApp.GetCallerName(), ex);
        }

        return 0;
    }

    /// <summary>
    ///     Compares objects for grouped sorting
    /// </summary>
    /// <param name="x">The first item to compare</param>
    /// <param name="y">The second item to compare</param>
    /// <returns><see cref="int"></see> value for sort comparison</returns>
    public int Compare(object x, object y)
    {
        try
        {
            int xValue;
            int yValue;
            if (x.GetType() == typeof(WiFi_Model))
            {
                xValue = ((WiFi_Model)x).AvgLinkQuality;
                yValue = ((WiFi_Model)y).AvgLinkQuality;
            }
            else
            {
                if (x.GetType() == typeof(Group))
                {
                    var xKeyValue = GetKeyValue(((Group)x).Key.ToString());
                    var yKeyValue = GetKeyValue(((Group)y).Key.ToString());

                    var result = xKeyValue.CompareTo(yKeyValue);
                    if (result > 0) return SortDirection == ListSortDirection.Ascending ? 1 : -1;

                    if (result == -1) return SortDirection == ListSortDirection.Ascending ? -1 : 1;

                    return 0;
                }

                xValue = (int)x;
                yValue = (int)y;
            }

            var value = ValueComparer.Compare(xValue, yValue);
            if (SortDirection == ListSortDirection.Descending) value = -value;

            return value;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(THIS_CLASS, WinFiApp.GetCallerName(), ex);
        }

        return 0;
    }
}
