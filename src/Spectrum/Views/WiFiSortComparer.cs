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

		private int GetGroupOrder(string groupName)
		{
			int result;
			try
			{
				bool flag = groupName.Equals(StringTable.Get(1626808738));
				if (flag)
				{
					result = 0;
				}
				else
				{
					bool flag2 = groupName.Equals(StringTable.Get(1626808438));
					if (flag2)
					{
						result = 1;
					}
					else
					{
						bool flag3 = groupName.Equals(StringTable.Get(1626808418));
						if (flag3)
						{
							result = 2;
						}
						else
						{
							bool flag4 = groupName.Equals(StringTable.Get(1626808350));
							if (flag4)
							{
								result = 3;
							}
							else
							{
								bool flag5 = groupName.Equals(StringTable.Get(1626808330));
								if (flag5)
								{
									result = 4;
								}
								else
								{
									bool flag6 = groupName.Equals(StringTable.Get(1626808364));
									if (flag6)
									{
										result = 5;
									}
									else
									{
										bool flag7 = groupName.Equals(StringTable.Get(1626808783));
										if (flag7)
										{
											result = 6;
										}
										else
										{
											bool flag8 = groupName.Equals(StringTable.Get(1626808814));
											if (flag8)
											{
												result = 7;
											}
											else
											{
												bool flag9 = groupName.Equals(StringTable.Get(1626808705));
												if (flag9)
												{
													result = 8;
												}
												else
												{
													bool flag10 = groupName.Equals(StringTable.Get(1626808659));
													if (flag10)
													{
														result = 9;
													}
													else
													{
														bool flag11 = groupName.Equals(StringTable.Get(1626808641));
														if (flag11)
														{
															result = 10;
														}
														else
														{
															bool flag12 = groupName.Equals(StringTable.Get(1626808703));
															if (flag12)
															{
																result = 11;
															}
															else
															{
																bool flag13 = groupName.Equals(StringTable.Get(1626808685));
																if (flag13)
																{
																	result = 12;
																}
																else
																{
																	bool flag14 = groupName.Equals(StringTable.Get(1626808577));
																	if (flag14)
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
					bool flag = x.GetType() == typeof(Group);
					if (flag)
					{
						int num = this.GetGroupOrder((x as Group).Key.ToString());
						int num2 = this.GetGroupOrder((y as Group).Key.ToString());
						int num3 = num.CompareTo(num2);
						bool flag2 = num3 > 0;
						if (flag2)
						{
							result = ((this.SortDirection == ListSortDirection.Ascending) ? 1 : -1);
							return result;
						}
						bool flag3 = num3 == -1;
						if (flag3)
						{
							result = ((this.SortDirection == ListSortDirection.Ascending) ? -1 : 1);
							return result;
						}
						result = 0;
						return result;
					}
					else
					{
						x2 = (DateTime)x;
						y2 = (DateTime)y;
					}
				}
				int num4 = this.innerComparer.Compare(x2, y2);
				bool flag4 = this.SortDirection == ListSortDirection.Descending;
				if (flag4)
				{
					num4 = -num4;
				}
				result = num4;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(WiFiSortComparer.moduleName, WinFiApp.GetCallerName(), ex);
				result = 0;
			}
			return result;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ListSortDirection sortDirection;

		public Comparer innerComparer;

		private static string moduleName = StringTable.Get(1626808410);
	}
}
