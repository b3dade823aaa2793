/*
 * Sort comparer for a Syncfusion grid, handling three kinds of values. WinFi.WiFi_Model records
 * are ordered by LastSeen, Group objects by a rank taken from their key, and any other value is
 * cast straight to DateTime. Dates go through ValueComparer, with the result negated for
 * Descending. Group ranks become -1, 0 or 1 with the direction applied. SortDirection comes
 * through ISortDirection, and any exception is logged and counts as equal.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Syncfusion.Data;

namespace Spectrum.Views
{
   public sealed class WiFiSortComparer2 : System.Collections.Generic.IComparer<object>, Syncfusion.Data.ISortDirection
    {
        public WiFiSortComparer2()
        {
            // For DateTime values, Comparer.Default falls back to chronological order.
            ValueComparer = Comparer.Default;
        }
        private static string logSource = "Framework/Sorting/WiFiSortComparer2.cs";

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ListSortDirection sortDirection;
        /// <summary>
        /// Read on every Compare call, so changing it changes the order of the next sort.
        /// </summary>
        public ListSortDirection SortDirection
        {
            get => this.sortDirection;
            set => this.sortDirection = value;
        }
        public Comparer ValueComparer;
        /// <summary>
        /// Checks the key against fourteen StringTable entries in turn and returns the position of
        /// the first match, 0 to 13. An unmatched key or an exception returns 0, so such groups
        /// sort together with the first entry.
        /// </summary>
        private int GetSecurityOrder(string key) // Get a value the represents specific security order.
        {
            try // try/catch , in case of exception.
            {
                if (key.Equals(StringTable.Get(1626808738))) return 0;
                if (key.Equals(StringTable.Get(1626808438))) return 1;
                if (key.Equals(StringTable.Get(1626808418))) return 2;
                if (key.Equals(StringTable.Get(1626808350))) return 3;
                if (key.Equals(StringTable.Get(1626808330))) return 4;
                if (key.Equals(StringTable.Get(1626808364))) return 5;
                if (key.Equals(StringTable.Get(1626808783))) return 6;
                if (key.Equals(StringTable.Get(1626808814))) return 7;
                if (key.Equals(StringTable.Get(1626808705))) return 8;
                if (key.Equals(StringTable.Get(1626808659))) return 9;
                if (key.Equals(StringTable.Get(1626808641))) return 10;
                if (key.Equals(StringTable.Get(1626808703))) return 11;
                if (key.Equals(StringTable.Get(1626808685))) return 12;
                if (key.Equals(StringTable.Get(1626808577))) return 13;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return 0; // Default value.
        }
        public int Compare(object a, object b)
        {
            int CompareVal;
            try // try/catch , in case of exception.
            {
                DateTime RecordA, RecordB;
                // The branch is chosen from the exact runtime type of a; b is cast to the same
                // type.
                if (a.GetType() == typeof(WinFi.WiFi_Model))
                {
                    WinFi.WiFi_Model item1 = a as WinFi.WiFi_Model;
                    WinFi.WiFi_Model item2 = b as WinFi.WiFi_Model;
                    RecordA = item1.LastSeen; RecordB = item2.LastSeen;
                }
                else if (a.GetType() == typeof(Group))
                {
                    Group item1 = a as Group;
                    Group item2 = b as Group;
                    // Ranks come from each group key's text form.
                    int AValue = GetSecurityOrder(item1.Key.ToString());
                    int BValue = GetSecurityOrder(item2.Key.ToString());

                    // Compare and return the resault.
                    int CompareResult = AValue.CompareTo(BValue);
                    // For example, ranks 2 and 5 give -1: Ascending returns -1, so rank 2 comes
                    // first, and Descending returns 1. This branch never uses ValueComparer.
                    if (CompareResult > 0) return SortDirection == ListSortDirection.Ascending ? 1 : -1;
                    else if (CompareResult == -1) return SortDirection == ListSortDirection.Ascending ? -1 : 1;
                    else return 0;
                }
                else
                {
                    // Raw values must be boxed DateTime; anything else throws InvalidCastException
                    // and ends in the catch.
                    RecordA = (DateTime)a;
                    RecordB = (DateTime)b;
                }

                CompareVal = ValueComparer.Compare(RecordA, RecordB);
                // Negation reverses the order: newer items come first when Descending.
                if (SortDirection == System.ComponentModel.ListSortDirection.Descending) CompareVal = -CompareVal;
                return CompareVal;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                // A failed comparison counts as equal, so the sort carries on.
                return 0;
            }
        }
    }
}
