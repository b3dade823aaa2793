using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Spectrum.Views;
using Syncfusion.Data;
using WinFi;

public sealed class SignalComparer : IComparer<object>, ISortDirection
{
	public SignalComparer()
	{
		this.defaultComparer = Comparer.Default;
	}

	public ListSortDirection SortDirection
	{
		get
		{
			return this.sortDirection;
		}
		set
		{
			this.sortDirection = value;
		}
	}

	private int GetGroupRank(string groupName)
	{
		int result;
		try
		{
			if (groupName.Equals(StringTable.Get(1626813802)))
			{
				result = 0;
			}
			else if (groupName.Equals(StringTable.Get(1626813799)))
			{
				result = 1;
			}
			else if (groupName.Equals(StringTable.Get(1626813808)))
			{
				result = 2;
			}
			else if (groupName.Equals(StringTable.Get(1626813773)))
			{
				result = 3;
			}
			else
			{
				result = 0;
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(SignalComparer.logSource, WinFiApp.GetCallerName(), ex);
			result = 0;
		}
		return result;
	}

	public int Compare(object x, object y)
	{
		int result;
		try
		{
			int first;
			int second;
			if (x.GetType() == typeof(WiFi_Model))
			{
				first = ((WiFi_Model)x).MaxLinkQuality;
				second = ((WiFi_Model)y).MaxLinkQuality;
			}
			else if (x.GetType() == typeof(Group))
			{
				int firstRank = this.GetGroupRank(((Group)x).Key.ToString());
				int secondRank = this.GetGroupRank(((Group)y).Key.ToString());
				int rankComparison = firstRank.CompareTo(secondRank);
				if (rankComparison > 0)
				{
					return (this.SortDirection == ListSortDirection.Ascending) ? 1 : -1;
				}
				if (rankComparison == -1)
				{
					return (this.SortDirection == ListSortDirection.Ascending) ? -1 : 1;
				}
				return 0;
			}
			else
			{
				first = (int)x;
				second = (int)y;
			}
			int comparison = this.defaultComparer.Compare(first, second);
			if (this.SortDirection == ListSortDirection.Descending)
			{
				comparison = -comparison;
			}
			result = comparison;
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(SignalComparer.logSource, WinFiApp.GetCallerName(), ex);
			result = 0;
		}
		return result;
	}

	private static string logSource = StringTable.Get(1626810668);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ListSortDirection sortDirection;

	public Comparer defaultComparer;
}
