/*
 * Orders Wi-Fi model rows and groups for a Syncfusion data view, honouring an ascending or
 * descending direction. Compare branches on the runtime type of X. Models compare by
 * MinLinkQuality, groups compare by a rank taken from their key text through GetStateRank, and any
 * other value is unboxed as int. Exceptions are logged and the pair is treated as equal.
 */
using Spectrum.Views;
using Syncfusion.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using WinFi;

public sealed class NetworkSortComparer : IComparer<object>, ISortDirection
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    ListSortDirection m_direction;
    /// <summary>
    /// Set to Comparer.Default in the constructor and used only by the integer branches of Compare.
    /// </summary>
    public Comparer DefaultComparer;

    public NetworkSortComparer()
    {
        DefaultComparer = Comparer.Default;
    }
    private static string s_logTag = "win_fi_code";
    /// <summary>
    /// Get or set sort direction.
    /// </summary>
    public ListSortDirection SortDirection
    {
        get { return m_direction; }
        set { m_direction = value; }
    }

    /// <summary>
    /// Maps a group key to a rank from 0 to 3 by matching one of four table strings. An unmatched
    /// key ranks 0, the same as the first string, and a null key throws inside the try, is logged
    /// and also yields 0.
    /// </summary>
    int GetStateRank(string stateEn)
    {
        try
        {
            if (stateEn.Equals(StringTable.aca(1626813802)))
            {
                return 0;
            }
            else if (stateEn.Equals(StringTable.aca(1626813799)))
            {
                return 1;
            }
            else if (stateEn.Equals(StringTable.aca(1626813808)))
            {
                return 2;
            }
            else if (stateEn.Equals(StringTable.aca(1626813773)))
            {
                return 3;
            }
        }
        catch (Exception ex)
        {
            Spectrum.Views.WinFiApp.LogException(s_logTag, Spectrum.Views.WinFiApp.GetCallerName(), ex); ;
        }

        return 0;
    }

    public int Compare(object X, object Y)
    {
        try
        {
            int retVal;
            int x_wifi_grid;
            int y_wifi_grid;

            // wi-fi
            if (X.GetType() == typeof(WiFi_Model))
            {
                // Y is cast to the same type as X, so a mixed pair throws and ends in the catch,
                // returning 0.
                x_wifi_grid = ((WiFi_Model)X).MinLinkQuality;
                y_wifi_grid = ((WiFi_Model)Y).MinLinkQuality;
            }
            else if (X.GetType() == typeof(Group))
            {
                int l = GetStateRank((X as Group).Key.ToString());
                int r = GetStateRank((Y as Group).Key.ToString());

                // Group order applies the direction here and returns early. For example, ranks 3
                // and 1 give 1 ascending and -1 descending.
                if (l.CompareTo(r) > 0)
                {
                    return SortDirection == ListSortDirection.Ascending ? 1 : -1;
                }
                else if (l.CompareTo(r) == -1)
                {
                    return SortDirection == ListSortDirection.Ascending ? -1 : 1;
                }
                else { return 0; }
            }
            else
            {
                x_wifi_grid = (int)X;
                y_wifi_grid = (int)Y;
            }

            retVal = DefaultComparer.Compare(x_wifi_grid, y_wifi_grid);

            // For example, link qualities 40 and 70 give -1 ascending and 1 descending.
            if (SortDirection == ListSortDirection.Descending)
                retVal = -retVal;
            return retVal;
        }
        catch (Exception ex)
        {
            Spectrum.Views.WinFiApp.LogException(s_logTag, Spectrum.Views.WinFiApp.GetCallerName(), ex); ;
        }

        // Reached only after a logged exception, so the two elements count as equal.
        return 0;
    }
}
