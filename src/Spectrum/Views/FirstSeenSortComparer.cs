using Syncfusion.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WinFi;
namespace Spectrum.Views
{
    /// <summary>Lets us evaluate days of the week w/ the group key to sort groups organically</summary>
    public sealed class FirstSeenSortComparer : IComparer<object>, ISortDirection
    {
        private static string LogSource = ResourceStrings.aca(1626809262);
        public ListSortDirection SortDirection { get; set; }
        public Comparer DefaultComparer;

        public FirstSeenSortComparer()
        {
            DefaultComparer = Comparer.Default;
        }

        /// <summary>
        /// Ranks a group key so groups follow this fixed sequence; a key matching nothing, or a
        /// failure, ranks 0 and ties with the first key.
        /// </summary>
        private int Better_DaysOfWeekSort(string value)
        {
            try
            {
                if (value.Equals(ResourceStrings.aca(1626809240)))
                {
                    return 0;
                }
                if (value.Equals(ResourceStrings.aca(1626809236)))
                {
                    return 1;
                }
                if (Enum.TryParse(value, true, out DayOfWeek dow))
                {
                    // Day names, matched case-insensitively, take ranks 3 to 9 in reverse day
                    // order: Sunday (0) gives 9, Monday (1) gives 8, Saturday (6) gives 3.
                    return ((int)dow * -1) + 7 + 2;
                }
                // These keys rank after every day name.
                if (value.Equals(ResourceStrings.aca(1626809316)))
                {
                    return 10;

                }
                if (value.Equals(ResourceStrings.aca(1626809332)))
                {
                    return 11;
                }
                if (value.Equals(ResourceStrings.aca(1626809304)))
                {
                    return 12;
                }
                if (value.Equals(ResourceStrings.aca(1626808878)))
                {
                    return 13;
                }
                if (value.Equals(ResourceStrings.aca(1626808841)))
                {
                    return 14;
                }
                if (value.Equals(ResourceStrings.aca(1626808856)))
                {
                    return 15;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
            return 0;
        }
        public int Compare(object x, object y)
        {
            try
            {
                DateTime Datex;
                DateTime Datey;
                // The type of x alone picks the branch; y is cast to the same type, and a mismatch
                // throws and ends in 0.
                if (x.GetType() == typeof(WiFi_Model))
                {
                    Datex = ((WiFi_Model)x).FirstSeen;
                    Datey = ((WiFi_Model)y).FirstSeen;
                }
                else if (x.GetType() == typeof(Group))
                {
                    // Groups compare by rank rather than by date.
                    int x_value = Better_DaysOfWeekSort(((Group)x).Key.ToString());
                    int y_value = Better_DaysOfWeekSort(((Group)y).Key.ToString());

                    int num = x_value.CompareTo(y_value); //The overload of Int32.CompareTo returns a signed number indicating the relative values of this instance and the value argument: Less than zero, this instance precedes value in the values sort order; greater than zero, this instance follows value in the values sort order

                    if (num > 0) //return -1 or 1 to descending the order, the size of the returned value does not matter, just the sign
                    {
                        return this.SortDirection == ListSortDirection.Ascending ? 1 : -1;
                    }
                    else if (num == -1) //return 1 or -1 to ascending the order, the size of the returned value does not matter, just the sign
                    {
                        return this.SortDirection == ListSortDirection.Ascending ? -1 : 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    Datex = (DateTime)x;
                    Datey = (DateTime)y;
                }
                // Descending order negates the date comparison.
                int val = DefaultComparer.Compare(Datex, Datey);
                return (this.SortDirection == ListSortDirection.Descending) ? -val : val;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
            return 0;
        }

    }
}
