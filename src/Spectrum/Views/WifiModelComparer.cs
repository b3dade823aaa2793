/*
 * Gives a Syncfusion data view a custom sort order for rows, groups and plain integers through one
 * IComparer<Object>. Compare chooses by the runtime type of the first argument: WiFi_Model rows
 * sort by ChannelUtilization, Group objects by a fixed rank of their keys, and anything else is
 * unboxed as int. SortDirection, set by the caller through ISortDirection, flips the result for
 * descending order. Any exception is logged and the pair is reported as equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Syncfusion.Data;
using WinFi;

namespace Spectrum.Views
{
    public sealed class WifiModelComparer : IComparer<Object>, ISortDirection
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ListSortDirection sortDirection;
        /// <summary>
        /// Comparer.Default compares through IComparable, so ChannelUtilization values and ints use
        /// their own CompareTo.
        /// </summary>
        public Comparer ValueComparer;

        private static string logTag = StringTable.aca(1626805194);

        public WifiModelComparer()
        {
            ValueComparer = Comparer.Default;

        }

        public ListSortDirection SortDirection
        {
            get { return sortDirection; }
            set { sortDirection = value; }
        }

        /// <summary>
        /// Ranks the five known group keys 0 to 4 by exact, case-sensitive match. An unknown key
        /// gets rank 0, the same as the first key. A null key throws, is logged, and also gets 0.
        /// </summary>
        private int GetGroupOrder(string groupKey)
        {
            int order;
            try
            {
                bool isFirst = groupKey.Equals(StringTable.aca(1626813562));
                if (isFirst)
                {
                    order = 0; return order;

                }

                bool isSecond = groupKey.Equals(StringTable.aca(1626813802));
                if (isSecond)
                {
                    order = 1; return order;

                }

                bool isThird = groupKey.Equals(StringTable.aca(1626813799));
                if (isThird)
                {
                    order = 2; return order;

                }

                bool isFourth = groupKey.Equals(StringTable.aca(1626813808));
                if (isFourth)
                {
                    order = 3; return order;

                }

                bool isFifth = groupKey.Equals(StringTable.aca(1626813773));
                if (isFifth)
                {
                    order = 4; return order;

                }


            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

            order = 0;
            return order;
        }

        public int Compare(Object first, Object second)
        {
            int result;

            try
            {
                // The second argument is cast to the same type as the first. If it is a different
                // type, the cast throws, the catch logs it and the pair compares equal.
                bool isWifiModel = first.GetType() == typeof(WiFi_Model);
                if (isWifiModel)
                {
                    var firstValue = ((WiFi_Model)first).ChannelUtilization;
                    var secondValue = ((WiFi_Model)second).ChannelUtilization;


                    int comparison;
                    comparison = ValueComparer.Compare(firstValue, secondValue);


                    var isDescending = SortDirection == ListSortDirection.Descending;
                    if (isDescending)
                    {
                        comparison = -comparison;
                    }

                    result = comparison; return result;

                }

                bool isGroup = first.GetType() == typeof(Group);
                if (isGroup)
                {
                    var firstKey = (first as Group).Key.ToString();
                    var secondKey = (second as Group).Key.ToString();

                    var firstOrder = GetGroupOrder(firstKey);
                    var secondOrder = GetGroupOrder(secondKey);

                    var orderComparison = firstOrder.CompareTo(secondOrder);
                    bool isAfter = orderComparison > 0;
                    if (isAfter)
                    {

                        // SortDirection 0 is ListSortDirection.Ascending, so a higher rank sorts
                        // later when ascending and earlier when descending. For example, ranks 3
                        // and 1 give 1 ascending and -1 descending.
                        result = this.SortDirection == 0 ? 1 : -1; return result;
                    }

                    // Int32.CompareTo returns -1, 0 or 1 here, so this test covers every lower
                    // rank.
                    bool isBefore = orderComparison == -1;
                    if (isBefore)
                    {

                        result = this.SortDirection == 0 ? -1 : 1; return result;

                    }


                    // Equal ranks compare equal, including two unknown keys or an unknown key
                    // against the rank-0 key.
                    result = 0; return result;

                }

                {
                    // Used for any other type. A value that is not a boxed int throws, and the
                    // pair compares equal.
                    var firstValue = (int)first;
                    var secondValue = (int)second;


                    int comparison;
                    comparison = ValueComparer.Compare(firstValue, secondValue);


                    var isDescending = SortDirection == ListSortDirection.Descending;
                    if (isDescending)
                    {
                        comparison = -comparison;
                    }

                    result = comparison; return result;


                }


            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

            result = 0;
            return result;

        }

    }


}
