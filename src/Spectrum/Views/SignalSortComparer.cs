using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Data;

namespace Spectrum.Views
{
	public sealed class SignalSortComparer : IComparer<object>, ISortDirection
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ListSortDirection sortDirection;

		public Syncfusion.Data.Comparer comparer;

		public SignalSortComparer()
		{
			comparer = Syncfusion.Data.Comparer.Default;
		}

		private static string className = StringTable.Get(1626812231);

		public ListSortDirection SortDirection
		{
			get
			{
				return sortDirection;
			}
			set
			{
				sortDirection = value;
			}
		}

		private int GetGroupOrder(string key)
		{
			try
			{
				if (key.Equals(StringTable.Get(1626813802)))
				{
					return 0;
				}

				if (key.Equals(StringTable.Get(1626813799)))
				{
					return 1;
				}

				if (key.Equals(StringTable.Get(1626813808)))
				{
					return 2;
				}

				if (key.Equals(StringTable.Get(1626813773)))
				{
					return 3;
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}

			return 0;
		}

		public int Compare(object x, object y)
		{
			try
			{
				int result, left, right;

				if (x.GetType() == typeof (WinFi.WiFi_Model))
				{
					left = ( (WinFi.WiFi_Model) x ).RSSI;
					right = ( (WinFi.WiFi_Model) y ).RSSI;
				}
				else
				{
					if (x.GetType() == typeof (Group))
					{
						int leftOrder = GetGroupOrder(( x as Group ).Key.ToString());
						int rightOrder = GetGroupOrder(( y as Group ).Key.ToString());
						int order = leftOrder.CompareTo(rightOrder);

						if (order > 0)
						{
							return SortDirection == ListSortDirection.Ascending ? 1 : -1;
						}

						if (order == -1)
						{
							return SortDirection == ListSortDirection.Ascending ? -1 : 1;
						}

						return 0;
					}

					left = (int) x;
					right = (int) y;
				}

				result = comparer.Compare(left, right);

				if (SortDirection == ListSortDirection.Descending)
				{
					result = -result;
				}

				return result;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}

			return 0;
		}
	}
}
