/*
 * Orders rows and group headers for a Syncfusion grid. WiFi_Model items compare by their FirstSeen
 * time, raw DateTime values compare directly, and Group headers compare by a fixed rank that
 * GetGroupOrder finds from their key text. SortDirection, set through ISortDirection, flips the
 * result for descending order. Any exception is logged and the pair is treated as equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Syncfusion.Data;
using WinFi;

namespace Spectrum.Views
{
	public sealed class WiFiSortComparer : IComparer<object>, ISortDirection
	{
		public WiFiSortComparer()
		{
			// Compares the two DateTime values that Compare pulls from rows or receives directly.
			this.innerComparer = Comparer.Default;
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

		/// <summary>
		/// Maps a group key to a rank from 0 to 13 by checking it against fourteen table strings in
		/// turn. An unknown key also ranks 0, so it ties with the first entry. A null key throws,
		/// is logged and gives 0.
		/// </summary>
		private int GetGroupOrder(string groupName)
		{
			int result;
			try
			{
				if (groupName.Equals(StringTable.Get(1626808738)))
				{
					result = 0;
				}
				else
				{
					if (groupName.Equals(StringTable.Get(1626808438)))
					{
						result = 1;
					}
					else
					{
						if (groupName.Equals(StringTable.Get(1626808418)))
						{
							result = 2;
						}
						else
						{
							if (groupName.Equals(StringTable.Get(1626808350)))
							{
								result = 3;
							}
							else
							{
								if (groupName.Equals(StringTable.Get(1626808330)))
								{
									result = 4;
								}
								else
								{
									if (groupName.Equals(StringTable.Get(1626808364)))
									{
										result = 5;
									}
									else
									{
										if (groupName.Equals(StringTable.Get(1626808783)))
										{
											result = 6;
										}
										else
										{
											if (groupName.Equals(StringTable.Get(1626808814)))
											{
												result = 7;
											}
											else
											{
												if (groupName.Equals(StringTable.Get(1626808705)))
												{
													result = 8;
												}
												else
												{
													if (groupName.Equals(StringTable.Get(1626808659)))
													{
														result = 9;
													}
													else
													{
														if (groupName.Equals(StringTable.Get(1626808641)))
														{
															result = 10;
														}
														else
														{
															if (groupName.Equals(StringTable.Get(1626808703)))
															{
																result = 11;
															}
															else
															{
																if (groupName.Equals(StringTable.Get(1626808685)))
																{
																	result = 12;
																}
																else
																{
																	if (groupName.Equals(StringTable.Get(1626808577)))
																	{
																		result = 13;
																	}
																	else
																	{
																		result = 0;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(WiFiSortComparer.moduleName, WinFiApp.GetCallerName(), ex);
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// The runtime type of x picks the path, and y is cast to that same type. A mismatched
		/// pair, or a null x, throws and ends up as 0.
		/// </summary>
		public int Compare(object x, object y)
		{
			int result;
			try
			{
				DateTime x2;
				DateTime y2;
				if (x.GetType() == typeof(WiFi_Model))
				{
					x2 = ((WiFi_Model)x).FirstSeen;
					y2 = ((WiFi_Model)y).FirstSeen;
				}
				else
				{
					if (x.GetType() == typeof(Group))
					{
						int num = this.GetGroupOrder((x as Group).Key.ToString());
						int num2 = this.GetGroupOrder((y as Group).Key.ToString());
						// int.CompareTo gives -1, 0 or 1, so the -1 test below covers every lower
						// rank. For example, ranks 2 and 5 return -1 when ascending and 1 when
						// descending.
						int num3 = num.CompareTo(num2);
						if (num3 > 0)
						{
							result = ((this.SortDirection == ListSortDirection.Ascending) ? 1 : -1);
							return result;
						}
						if (num3 == -1)
						{
							result = ((this.SortDirection == ListSortDirection.Ascending) ? -1 : 1);
							return result;
						}
						result = 0;
						return result;
					}
					else
					{
						// Anything other than a model or a group must be a boxed DateTime, or the
						// cast throws.
						x2 = (DateTime)x;
						y2 = (DateTime)y;
					}
				}
				int num4 = this.innerComparer.Compare(x2, y2);
				// For descending order the sign is flipped: an earlier x first gives a negative
				// value, which becomes positive.
				if (this.SortDirection == ListSortDirection.Descending)
				{
					num4 = -num4;
				}
				result = num4;
			}
			catch (Exception ex)
			{
				// A failed comparison is logged and reported as equal, so the sort keeps running.
				WinFiApp.LogException(WiFiSortComparer.moduleName, WinFiApp.GetCallerName(), ex);
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Starts as Ascending until the grid sets it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ListSortDirection sortDirection;

		public Comparer innerComparer;

		/// <summary>
		/// Module label that both methods pass to the exception log.
		/// </summary>
		private static string moduleName = StringTable.Get(1626808410);
	}
}
