/*
 * A Syncfusion sort comparer that also carries its own sort direction. Network rows compare by
 * LinkQuality, groups compare by a rank from their key text, and any other pair is unboxed as
 * ints. Group comparisons apply the direction and return early, while the other two cases share
 * the final Compare call and the sign flip. Any exception is logged and treated as equal.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Syncfusion.Data;
using System;
using WinFi;

namespace Spectrum.Views
{
    public sealed class SignalQualityComparer : IComparer<object>, ISortDirection
    {
        /// <summary>
        /// Hides the backing field in the debugger so only SortDirection is shown.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ListSortDirection direction;

        public ListSortDirection SortDirection
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        /// <summary>
        /// Compares the two ints in the network and plain-value cases.
        /// </summary>
        public Comparer valueComparer;
        public SignalQualityComparer()
        {
            valueComparer = Comparer.Default;
        }


        private static string logSource = global::StringTable.aca(1626809511);
        /// <summary>
        /// Maps four rating strings to ranks 0 to 3, in the order GetRating's descending branch
        /// lists them. Any other key, including the utilization-branch strings, ranks 0, and a null
        /// key throws, is logged and ranks 0.
        /// </summary>
        private int GetQualityRank(string quality)
        {
            try
            {
                bool isRankZero = quality.Equals(global::StringTable.aca(1626813802));
                if (isRankZero)
                {
                    return 0;
                }
                bool isRankOne = quality.Equals(global::StringTable.aca(1626813799));
                if (isRankOne)
                {
                    return 1;
                }
                bool isRankTwo = quality.Equals(global::StringTable.aca(1626813808));
                if (isRankTwo)
                {
                    return 2;
                }
                bool isRankThree = quality.Equals(global::StringTable.aca(1626813773));
                if (isRankThree)
                {
                    return 3;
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
                int first;
                int second;
                bool isNetwork;
                // Only x's type is checked; if y is a different type, its cast throws and the pair
                // compares as equal.
                isNetwork = x.GetType() == typeof(WiFi_Model);
                if (isNetwork)
                {
                    first = ((WiFi_Model)x).LinkQuality;
                    second = ((WiFi_Model)y).LinkQuality;
                }
                else
                {
                    bool isGroup;
                    isGroup = x.GetType() == typeof(Group);
                    if (isGroup)
                    {
                        int firstRank = GetQualityRank(((Group)x).Key.ToString());
                        int secondRank = GetQualityRank(((Group)y).Key.ToString());
                        // Ranks decide alone: a higher first rank sorts x after y when ascending
                        // and before y when descending.
                        int rankOrder = firstRank.CompareTo(secondRank);
                        bool isAfter;
                        isAfter = rankOrder > 0;
                        if (isAfter)
                        {
                            return SortDirection == ListSortDirection.Ascending ? 1 : -1;
                        }
                        bool isBefore;
                        isBefore = rankOrder == -1;
                        if (isBefore)
                        {
                            return SortDirection == ListSortDirection.Ascending ? -1 : 1;
                        }
                        return 0;
                    }
                    // Any other pair must be boxed ints, or the unbox throws and 0 is returned.
                    first = (int)x;
                    second = (int)y;
                }
                result = valueComparer.Compare(first, second);
                bool isDescending;
                isDescending = SortDirection == ListSortDirection.Descending;
                // Negating flips the order: LinkQuality 70 against 40 gives a positive result
                // ascending and a negative one descending.
                if (isDescending)
                {
                    result = -result;
                }
                return result;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return 0;
        }
    }
}
