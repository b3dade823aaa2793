/*
 * Turns a per-stream maximum-MCS map and a channel-width code into a flat list of data rates
 * looked up in a fixed table. BuildRates visits spatial streams 1 to 4 in order and skips any
 * stream marked NotSupported. It trims MCS 8 and 9 according to each stream's map, then reads one
 * column of the matching table row. That column is chosen by channel width and by whether the
 * short guard interval applies at that width. The table is keyed by stream count times ten plus
 * MCS index, and it is built once, when the class is first used.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Provides the 802.11ac data rate table per spatial stream, modulation and channel width.
/// </summary>
public static class RateTable
{
	/// <summary>
	/// Only the guard-interval flag for the selected width is consulted; the other three are
	/// ignored. Example: width 3, long guard interval, stream 1 Mcs0To9, stream 2 Mcs0To7, streams
	/// 3 and 4 NotSupported. Rows 10 to 19 give ten 80 MHz long values from 29.3 to 390.0, then
	/// rows 20 to 27 give eight more from 58.5 to 585.0, for 18 entries in total.
	/// </summary>
	public static List<double> BuildRates(VhtMcsMap.RawFrame frame, bool shortGi20, bool shortGi40, bool shortGi80, bool shortGi160, int channelWidth)
	{
		List<double> list = new List<double>();
		// Any exception thrown while the maps are read or the list is filled is swallowed, so the
		// caller gets whatever rates were added before it.
		try
		{
			// Width code 1 selects the 20 MHz columns; codes 2, 3, and 4 or 5 select 40, 80 and
			// 160 MHz below, and any other code leaves the list empty.
			if (channelWidth == 1)
			{
				// Streams are walked 1 to 4, so the list is grouped by stream count, with MCS
				// ascending inside each group.
				for (int i = 1; i <= 4; i++)
				{
					// The map starts as stream 1's value and is replaced for passes 2 to 4, so
					// each pass uses its own stream's maximum MCS.
					VhtMcsMap.MaxMcs? mcsMap = frame.Stream1();
					if (i == 2)
					{
						mcsMap = frame.Stream2();
					}
					if (i == 3)
					{
						mcsMap = frame.Stream3();
					}
					if (i == 4)
					{
						mcsMap = frame.Stream4();
					}
					// A null map is judged by the enum's default value here; a stream marked
					// NotSupported adds nothing.
					if (mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.NotSupported)
					{
						// Row key is stream*10+mcs, so stream 2 at MCS 5 reads row 25.
						for (int j = 0; j <= 9; j++)
						{
							// MCS 8 is dropped only when the map is present and equals Mcs0To7.
							bool flag6 = j == 8 && mcsMap.GetValueOrDefault() == VhtMcsMap.MaxMcs.Mcs0To7 && mcsMap != null;
							if (!flag6)
							{
								// MCS 9 is kept only for Mcs0To9. A non-null Mcs0To7 map yields 8
								// rates per stream, Mcs0To9 yields 10, and any other supported map
								// yields 9.
								bool flag7 = j == 9 && mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.Mcs0To9;
								if (!flag7)
								{
									// Short guard interval picks the higher column; stream 1 at
									// MCS 0 gives 7.2 instead of 6.5.
									if (shortGi20)
									{
										// The table holds 0.0 for combinations without a rate,
										// such as rows 19, 29 and 49 at 20 MHz, and those zeros
										// are appended like any other value when MCS 9 is allowed.
										list.Add(RateTable.rates[i * 10 + j].Rate20MhzShort);
									}
									else
									{
										list.Add(RateTable.rates[i * 10 + j].Rate20MhzLong);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Same walk as the 20 MHz branch, but it reads the 40 MHz columns and tests
				// shortGi40.
				if (channelWidth == 2)
				{
					for (int k = 1; k <= 4; k++)
					{
						VhtMcsMap.MaxMcs? mcsMap = frame.Stream1();
						if (k == 2)
						{
							mcsMap = frame.Stream2();
						}
						if (k == 3)
						{
							mcsMap = frame.Stream3();
						}
						if (k == 4)
						{
							mcsMap = frame.Stream4();
						}
						if (mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.NotSupported)
						{
							for (int l = 0; l <= 9; l++)
							{
								bool flag14 = l == 8 && mcsMap.GetValueOrDefault() == VhtMcsMap.MaxMcs.Mcs0To7 && mcsMap != null;
								if (!flag14)
								{
									bool flag15 = l == 9 && mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.Mcs0To9;
									if (!flag15)
									{
										if (shortGi40)
										{
											// For example, one stream at MCS 9 with the short
											// guard interval gives 200.0 here.
											list.Add(RateTable.rates[k * 10 + l].Rate40MhzShort);
										}
										else
										{
											list.Add(RateTable.rates[k * 10 + l].Rate40MhzLong);
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// Same walk again, using the 80 MHz columns and shortGi80.
					if (channelWidth == 3)
					{
						for (int m = 1; m <= 4; m++)
						{
							VhtMcsMap.MaxMcs? mcsMap = frame.Stream1();
							if (m == 2)
							{
								mcsMap = frame.Stream2();
							}
							if (m == 3)
							{
								mcsMap = frame.Stream3();
							}
							if (m == 4)
							{
								mcsMap = frame.Stream4();
							}
							if (mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.NotSupported)
							{
								for (int n = 0; n <= 9; n++)
								{
									bool flag22 = n == 8 && mcsMap.GetValueOrDefault() == VhtMcsMap.MaxMcs.Mcs0To7 && mcsMap != null;
									if (!flag22)
									{
										bool flag23 = n == 9 && mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.Mcs0To9;
										if (!flag23)
										{
											if (shortGi80)
											{
												// Row 36 stores 0.0 in both 80 MHz columns, so three
												// streams at MCS 6 add 0.0 in this branch.
												list.Add(RateTable.rates[m * 10 + n].Rate80MhzShort);
											}
											else
											{
												list.Add(RateTable.rates[m * 10 + n].Rate80MhzLong);
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Codes 4 and 5 both read the 160 MHz columns, so they produce identical
						// lists.
						if (channelWidth == 4 || channelWidth == 5)
						{
							for (int stream = 1; stream <= 4; stream++)
							{
								VhtMcsMap.MaxMcs? mcsMap = frame.Stream1();
								if (stream == 2)
								{
									mcsMap = frame.Stream2();
								}
								if (stream == 3)
								{
									mcsMap = frame.Stream3();
								}
								if (stream == 4)
								{
									mcsMap = frame.Stream4();
								}
								if (mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.NotSupported)
								{
									for (int mcs = 0; mcs <= 9; mcs++)
									{
										bool flag30 = mcs == 8 && mcsMap.GetValueOrDefault() == VhtMcsMap.MaxMcs.Mcs0To7 && mcsMap != null;
										if (!flag30)
										{
											bool flag31 = mcs == 9 && mcsMap.GetValueOrDefault() != VhtMcsMap.MaxMcs.Mcs0To9;
											if (!flag31)
											{
												// For example, four streams all at Mcs0To9 with the
												// short guard interval give 40 values, ending with
												// row 49's 3466.7.
												if (shortGi160)
												{
													list.Add(RateTable.rates[stream * 10 + mcs].Rate160MhzShort);
												}
												else
												{
													list.Add(RateTable.rates[stream * 10 + mcs].Rate160MhzLong);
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
		catch (Exception)
		{
		}
		// An unmatched width code arrives here with an empty list; the returned list is never
		// null.
		return list;
	}

	/// <summary>
	/// Keys run from 10 to 49 with no gaps. The tens digit is the spatial stream count (1 to 4) and
	/// the units digit is the MCS index (0 to 9), matching the stream*10+mcs lookups above. Rates
	/// are in Mbit/s. Rows for more streams scale the single-stream row: key 20 doubles key 10
	/// (13.0 against 6.5) and key 40 quadruples it (26.0). Within a row, each short guard interval
	/// value is about ten ninths of its long value, for example 6.5 and 7.2.
	/// </summary>
	private static readonly Dictionary<int, RateTable.RateRow> rates = new Dictionary<int, RateTable.RateRow>
	{
		{
			10,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817512),
				RateNone = 0.0,
				Rate20MhzLong = 6.5,
				Rate20MhzShort = 7.2,
				Rate40MhzLong = 13.5,
				Rate40MhzShort = 15.0,
				Rate80MhzLong = 29.3,
				Rate80MhzShort = 32.5,
				Rate160MhzLong = 58.5,
				Rate160MhzShort = 65.0
			}
		},
		{
			11,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 13.0,
				Rate20MhzShort = 14.4,
				Rate40MhzLong = 27.0,
				Rate40MhzShort = 30.0,
				Rate80MhzLong = 58.5,
				Rate80MhzShort = 65.0,
				Rate160MhzLong = 117.0,
				Rate160MhzShort = 130.0
			}
		},
		{
			12,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 19.5,
				Rate20MhzShort = 21.7,
				Rate40MhzLong = 40.5,
				Rate40MhzShort = 45.0,
				Rate80MhzLong = 87.8,
				Rate80MhzShort = 97.5,
				Rate160MhzLong = 175.5,
				Rate160MhzShort = 195.0
			}
		},
		{
			13,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 26.0,
				Rate20MhzShort = 28.9,
				Rate40MhzLong = 54.0,
				Rate40MhzShort = 60.0,
				Rate80MhzLong = 117.0,
				Rate80MhzShort = 130.0,
				Rate160MhzLong = 234.0,
				Rate160MhzShort = 260.0
			}
		},
		{
			14,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 39.0,
				Rate20MhzShort = 43.3,
				Rate40MhzLong = 81.0,
				Rate40MhzShort = 90.0,
				Rate80MhzLong = 175.5,
				Rate80MhzShort = 195.0,
				Rate160MhzLong = 351.0,
				Rate160MhzShort = 390.0
			}
		},
		{
			15,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 52.0,
				Rate20MhzShort = 57.8,
				Rate40MhzLong = 108.0,
				Rate40MhzShort = 120.0,
				Rate80MhzLong = 234.0,
				Rate80MhzShort = 260.0,
				Rate160MhzLong = 468.0,
				Rate160MhzShort = 520.0
			}
		},
		{
			16,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 58.5,
				Rate20MhzShort = 65.0,
				Rate40MhzLong = 121.5,
				Rate40MhzShort = 135.0,
				Rate80MhzLong = 263.3,
				Rate80MhzShort = 292.5,
				Rate160MhzLong = 526.5,
				Rate160MhzShort = 585.0
			}
		},
		{
			17,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 65.0,
				Rate20MhzShort = 72.2,
				Rate40MhzLong = 135.0,
				Rate40MhzShort = 150.0,
				Rate80MhzLong = 292.5,
				Rate80MhzShort = 325.0,
				Rate160MhzLong = 585.0,
				Rate160MhzShort = 650.0
			}
		},
		{
			18,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 78.0,
				Rate20MhzShort = 86.7,
				Rate40MhzLong = 162.0,
				Rate40MhzShort = 180.0,
				Rate80MhzLong = 351.0,
				Rate80MhzShort = 390.0,
				Rate160MhzLong = 702.0,
				Rate160MhzShort = 780.0
			}
		},
		{
			19,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 0.0,
				Rate20MhzShort = 0.0,
				Rate40MhzLong = 180.0,
				Rate40MhzShort = 200.0,
				Rate80MhzLong = 390.0,
				Rate80MhzShort = 433.3,
				Rate160MhzLong = 780.0,
				Rate160MhzShort = 866.7
			}
		},
		{
			20,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817512),
				RateNone = 0.0,
				Rate20MhzLong = 13.0,
				Rate20MhzShort = 14.4,
				Rate40MhzLong = 27.0,
				Rate40MhzShort = 30.0,
				Rate80MhzLong = 58.5,
				Rate80MhzShort = 65.0,
				Rate160MhzLong = 117.0,
				Rate160MhzShort = 130.0
			}
		},
		{
			21,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 26.0,
				Rate20MhzShort = 28.9,
				Rate40MhzLong = 54.0,
				Rate40MhzShort = 60.0,
				Rate80MhzLong = 117.0,
				Rate80MhzShort = 130.0,
				Rate160MhzLong = 234.0,
				Rate160MhzShort = 260.0
			}
		},
		{
			22,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 39.0,
				Rate20MhzShort = 43.3,
				Rate40MhzLong = 81.0,
				Rate40MhzShort = 90.0,
				Rate80MhzLong = 175.5,
				Rate80MhzShort = 195.0,
				Rate160MhzLong = 351.0,
				Rate160MhzShort = 390.0
			}
		},
		{
			23,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 52.0,
				Rate20MhzShort = 57.8,
				Rate40MhzLong = 108.0,
				Rate40MhzShort = 120.0,
				Rate80MhzLong = 234.0,
				Rate80MhzShort = 260.0,
				Rate160MhzLong = 468.0,
				Rate160MhzShort = 520.0
			}
		},
		{
			24,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 78.0,
				Rate20MhzShort = 86.7,
				Rate40MhzLong = 162.0,
				Rate40MhzShort = 180.0,
				Rate80MhzLong = 351.0,
				Rate80MhzShort = 390.0,
				Rate160MhzLong = 702.0,
				Rate160MhzShort = 780.0
			}
		},
		{
			25,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 104.0,
				Rate20MhzShort = 115.6,
				Rate40MhzLong = 216.0,
				Rate40MhzShort = 240.0,
				Rate80MhzLong = 468.0,
				Rate80MhzShort = 520.0,
				Rate160MhzLong = 936.0,
				Rate160MhzShort = 1040.0
			}
		},
		{
			26,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 117.0,
				Rate20MhzShort = 130.3,
				Rate40MhzLong = 243.0,
				Rate40MhzShort = 270.0,
				Rate80MhzLong = 526.5,
				Rate80MhzShort = 585.0,
				Rate160MhzLong = 1053.0,
				Rate160MhzShort = 1170.0
			}
		},
		{
			27,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 130.0,
				Rate20MhzShort = 144.4,
				Rate40MhzLong = 270.0,
				Rate40MhzShort = 300.0,
				Rate80MhzLong = 585.0,
				Rate80MhzShort = 650.0,
				Rate160MhzLong = 1170.0,
				Rate160MhzShort = 1300.0
			}
		},
		{
			28,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 156.0,
				Rate20MhzShort = 173.3,
				Rate40MhzLong = 324.0,
				Rate40MhzShort = 360.0,
				Rate80MhzLong = 702.0,
				Rate80MhzShort = 780.0,
				Rate160MhzLong = 1404.0,
				Rate160MhzShort = 1560.0
			}
		},
		{
			29,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 0.0,
				Rate20MhzShort = 0.0,
				Rate40MhzLong = 360.0,
				Rate40MhzShort = 400.0,
				Rate80MhzLong = 780.0,
				Rate80MhzShort = 866.7,
				Rate160MhzLong = 1560.0,
				Rate160MhzShort = 1733.4
			}
		},
		{
			30,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817512),
				RateNone = 0.0,
				Rate20MhzLong = 19.5,
				Rate20MhzShort = 21.7,
				Rate40MhzLong = 40.5,
				Rate40MhzShort = 45.0,
				Rate80MhzLong = 87.8,
				Rate80MhzShort = 97.5,
				Rate160MhzLong = 175.5,
				Rate160MhzShort = 195.0
			}
		},
		{
			31,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 39.0,
				Rate20MhzShort = 43.3,
				Rate40MhzLong = 81.0,
				Rate40MhzShort = 90.0,
				Rate80MhzLong = 175.5,
				Rate80MhzShort = 195.0,
				Rate160MhzLong = 351.0,
				Rate160MhzShort = 390.0
			}
		},
		{
			32,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 58.5,
				Rate20MhzShort = 65.0,
				Rate40MhzLong = 121.5,
				Rate40MhzShort = 135.0,
				Rate80MhzLong = 263.3,
				Rate80MhzShort = 292.5,
				Rate160MhzLong = 526.5,
				Rate160MhzShort = 585.0
			}
		},
		{
			33,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 78.0,
				Rate20MhzShort = 86.7,
				Rate40MhzLong = 162.0,
				Rate40MhzShort = 180.0,
				Rate80MhzLong = 351.0,
				Rate80MhzShort = 390.0,
				Rate160MhzLong = 702.0,
				Rate160MhzShort = 780.0
			}
		},
		{
			34,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 117.0,
				Rate20MhzShort = 130.0,
				Rate40MhzLong = 243.0,
				Rate40MhzShort = 270.0,
				Rate80MhzLong = 526.5,
				Rate80MhzShort = 585.0,
				Rate160MhzLong = 1053.0,
				Rate160MhzShort = 1170.0
			}
		},
		{
			35,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 156.0,
				Rate20MhzShort = 173.3,
				Rate40MhzLong = 324.0,
				Rate40MhzShort = 360.0,
				Rate80MhzLong = 702.0,
				Rate80MhzShort = 780.0,
				Rate160MhzLong = 1404.0,
				Rate160MhzShort = 1560.0
			}
		},
		{
			36,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 175.5,
				Rate20MhzShort = 195.0,
				Rate40MhzLong = 364.5,
				Rate40MhzShort = 405.0,
				Rate80MhzLong = 0.0,
				Rate80MhzShort = 0.0,
				Rate160MhzLong = 1579.5,
				Rate160MhzShort = 1755.0
			}
		},
		{
			37,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 195.0,
				Rate20MhzShort = 216.7,
				Rate40MhzLong = 405.0,
				Rate40MhzShort = 450.0,
				Rate80MhzLong = 877.5,
				Rate80MhzShort = 975.0,
				Rate160MhzLong = 1755.0,
				Rate160MhzShort = 1950.0
			}
		},
		{
			38,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 234.0,
				Rate20MhzShort = 260.0,
				Rate40MhzLong = 486.0,
				Rate40MhzShort = 540.0,
				Rate80MhzLong = 1053.0,
				Rate80MhzShort = 1170.0,
				Rate160MhzLong = 2106.0,
				Rate160MhzShort = 2340.0
			}
		},
		{
			39,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 260.0,
				Rate20MhzShort = 288.9,
				Rate40MhzLong = 540.0,
				Rate40MhzShort = 600.0,
				Rate80MhzLong = 1170.0,
				Rate80MhzShort = 1300.0,
				Rate160MhzLong = 2340.0,
				Rate160MhzShort = 2600.0
			}
		},
		{
			40,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817512),
				RateNone = 0.0,
				Rate20MhzLong = 26.0,
				Rate20MhzShort = 28.9,
				Rate40MhzLong = 54.0,
				Rate40MhzShort = 60.0,
				Rate80MhzLong = 117.2,
				Rate80MhzShort = 130.0,
				Rate160MhzLong = 234.0,
				Rate160MhzShort = 260.0
			}
		},
		{
			41,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 52.0,
				Rate20MhzShort = 57.6,
				Rate40MhzLong = 108.0,
				Rate40MhzShort = 120.0,
				Rate80MhzLong = 234.0,
				Rate80MhzShort = 260.0,
				Rate160MhzLong = 468.0,
				Rate160MhzShort = 520.0
			}
		},
		{
			42,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817509),
				RateNone = 0.0,
				Rate20MhzLong = 78.0,
				Rate20MhzShort = 86.8,
				Rate40MhzLong = 162.0,
				Rate40MhzShort = 180.0,
				Rate80MhzLong = 351.2,
				Rate80MhzShort = 390.0,
				Rate160MhzLong = 702.0,
				Rate160MhzShort = 780.0
			}
		},
		{
			43,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 104.0,
				Rate20MhzShort = 115.6,
				Rate40MhzLong = 216.0,
				Rate40MhzShort = 240.0,
				Rate80MhzLong = 468.0,
				Rate80MhzShort = 520.0,
				Rate160MhzLong = 936.0,
				Rate160MhzShort = 1040.0
			}
		},
		{
			44,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817534),
				RateNone = 0.0,
				Rate20MhzLong = 156.0,
				Rate20MhzShort = 173.2,
				Rate40MhzLong = 324.0,
				Rate40MhzShort = 360.0,
				Rate80MhzLong = 702.0,
				Rate80MhzShort = 780.0,
				Rate160MhzLong = 1404.0,
				Rate160MhzShort = 1560.0
			}
		},
		{
			45,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 208.0,
				Rate20MhzShort = 231.2,
				Rate40MhzLong = 432.0,
				Rate40MhzShort = 480.0,
				Rate80MhzLong = 936.0,
				Rate80MhzShort = 1040.0,
				Rate160MhzLong = 1872.0,
				Rate160MhzShort = 2080.0
			}
		},
		{
			46,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 234.0,
				Rate20MhzShort = 260.0,
				Rate40MhzLong = 486.0,
				Rate40MhzShort = 540.0,
				Rate80MhzLong = 1053.2,
				Rate80MhzShort = 1170.0,
				Rate160MhzLong = 2106.0,
				Rate160MhzShort = 2340.0
			}
		},
		{
			47,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817485),
				RateNone = 0.0,
				Rate20MhzLong = 260.0,
				Rate20MhzShort = 288.8,
				Rate40MhzLong = 540.0,
				Rate40MhzShort = 600.0,
				Rate80MhzLong = 1170.0,
				Rate80MhzShort = 1300.0,
				Rate160MhzLong = 2340.0,
				Rate160MhzShort = 2600.0
			}
		},
		{
			48,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 312.0,
				Rate20MhzShort = 346.8,
				Rate40MhzLong = 648.0,
				Rate40MhzShort = 720.0,
				Rate80MhzLong = 1404.0,
				Rate80MhzShort = 1560.0,
				Rate160MhzLong = 2808.0,
				Rate160MhzShort = 3120.0
			}
		},
		{
			49,
			new RateTable.RateRow
			{
				Label = StringTable.aca(1626817496),
				RateNone = 0.0,
				Rate20MhzLong = 0.0,
				Rate20MhzShort = 0.0,
				Rate40MhzLong = 720.0,
				Rate40MhzShort = 800.0,
				Rate80MhzLong = 1560.0,
				Rate80MhzShort = 1733.3,
				Rate160MhzLong = 3120.0,
				Rate160MhzShort = 3466.7
			}
		}
	};

	/// <summary>
	/// One row for each stream and MCS pair; its public fields are filled by the object
	/// initializers above and read by BuildRates.
	/// </summary>
	private sealed class RateRow
	{
		/// <summary>
		/// Looked-up text that is the same for every stream count at a given MCS; MCS 1 and 2, 3
		/// and 4, 5 to 7, and 8 and 9 each share one id.
		/// </summary>
		public string Label;

		/// <summary>
		/// Set to 0.0 in every row of the table.
		/// </summary>
		public double RateNone;

		/// <summary>
		/// Long guard interval column, chosen when the width's shortGi flag is false; 0.0 marks a
		/// width and MCS with no rate.
		/// </summary>
		public double Rate20MhzLong;

		public double Rate20MhzShort;

		public double Rate40MhzLong;

		public double Rate40MhzShort;

		/// <summary>
		/// Row 36 is the only row with 0.0 in both 80 MHz columns.
		/// </summary>
		public double Rate80MhzLong;

		public double Rate80MhzShort;

		public double Rate160MhzLong;

		public double Rate160MhzShort;
	}
}
