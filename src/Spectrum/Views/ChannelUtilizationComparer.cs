/*
 * Orders items for a Syncfusion grid column by channel utilization. WiFi_Model rows compare by
 * AvgChannelUtilization, group headers compare by a fixed rank of their key, and any other value
 * is compared as a boxed int. SortDirection is read on every comparison and reverses the result
 * when descending. Any exception, such as mismatched or null items, is logged, and the pair is
 * then treated as equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WinFi;

namespace Spectrum.Views
{
    public sealed class ChannelUtilizationComparer : IComparer<object>, Syncfusion.Data.ISortDirection
    {
        private static string logSource = StringTable.aca(1626813613);

        /// <summary>
        /// Initializes a new instance of the ChannelUtilizationComparer class. 
        /// </summary>
        public ChannelUtilizationComparer()
        {
            // Syncfusion's default comparer does the numeric comparisons for rows and plain ints.
            ValueComparer = Syncfusion.Data.Comparer.Default;
        }

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ListSortDirection _listSortDirection;

        /// <summary>
        /// Gets or sets the Sort Direction of the column 
        /// </summary>
        public ListSortDirection SortDirection { get { return _listSortDirection; } set { _listSortDirection = value; } }

        /// <summary>
        /// Gets the Default Comparer.
        /// </summary>
        public Syncfusion.Data.Comparer ValueComparer;

        /// <summary>
        /// Maps five known group keys to ranks 0 to 4, which fixes the group order. An unknown key,
        /// or an exception such as a null key, gets rank 0 and sorts with the first known key.
        /// </summary>
        int GetGroupRank(string key)
        {
            try
            {
                if (key.Equals(StringTable.aca(1626813562)))
                {
                    return 0;
                }
                else if (key.Equals(StringTable.aca(1626813802)))
                {
                    return 1;
                }
                else if (key.Equals(StringTable.aca(1626813799)))
                {
                    return 2;
                }
                else if (key.Equals(StringTable.aca(1626813808)))
                {
                    return 3;
                }
                else if (key.Equals(StringTable.aca(1626813773)))
                {
                    return 4;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return 0;
        }

        public int Compare(object x, object y)
        {
            try
            {
                int result;
                // The branch is chosen from x's type alone, and y is cast to the same type. A
                // mismatched y throws, is logged, and the pair compares equal.
                if (x.GetType() == typeof(WiFi_Model))
                {
                    result = ((WiFi_Model)x).AvgChannelUtilization;
                    int other = ((WiFi_Model)y).AvgChannelUtilization;
                    result = ValueComparer.Compare(result, other);
                    // Descending order is produced by negating the ascending result.
                    if (_listSortDirection == ListSortDirection.Descending)
                    {
                        result = -result;
                    }
                    return result;
                }
                else
                {
                    if (x.GetType() == typeof(Syncfusion.Data.Group))
                    {
                        int rankX = GetGroupRank(((Syncfusion.Data.Group)x).Key.ToString());
                        int rankY = GetGroupRank(((Syncfusion.Data.Group)y).Key.ToString());
                        int order = rankX.CompareTo(rankY);
                        // For example, rankX = 3 and rankY = 1 give order 1, so ascending returns
                        // 1 and descending returns -1. int.CompareTo returns only -1, 0 or 1 here,
                        // so the -1 test covers every smaller rank.
                        if (order > 0)
                        {
                            return SortDirection == ListSortDirection.Ascending ? 1 : -1;
                        }
                        else if (order == -1)
                        {
                            return SortDirection == ListSortDirection.Ascending ? -1 : 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // Fallback for non-row, non-group values, which must be boxed ints. Any
                        // other type throws the cast, is logged, and compares equal.
                        result = (int)x;
                        int other = (int)y;
                        result = ValueComparer.Compare(result, other);
                        if (_listSortDirection == ListSortDirection.Descending)
                        {
                            result = -result;
                        }
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return 0;
        }


    }
}
