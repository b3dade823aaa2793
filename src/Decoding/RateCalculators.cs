using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>HT data rates (Mb/s) of the MCS that an HT MCS set supports.</summary>
public static class ChannelRates
{
	// Coded bits per subcarrier (N_BPSCS x R) of HT MCS 0-7 of one stream.
	private static readonly double[] BitsPerSubcarrier = { 0.5, 1.0, 1.5, 2.0, 3.0, 4.0, 4.5, 5.0 };

	/// <summary>
	/// One rate for each set bit i (0-31) of the Rx MCS bitmask: N_SD x N_BPSCS x R x N_SS / T_sym, with
	/// N_SD 52 at 20 MHz and 108 at 40 MHz, N_SS = i / 8 + 1 and T_sym 4.0 us, 3.6 us with a short guard interval.
	/// </summary>
	public static List<double> GetChannelRates(BitArray mcsBitmask, bool sgi20, bool sgi40, int width)
	{
		List<double> rates = new List<double>();
		int subcarriers = width >= 2 ? 108 : 52;
		double symbol = (width >= 2 ? sgi40 : sgi20) ? 3.6 : 4.0;
		for (int i = 0; i < 32 && i < mcsBitmask.Length; i++)
		{
			if (mcsBitmask[i])
			{
				rates.Add(Math.Round(subcarriers * BitsPerSubcarrier[i % 8] * (i / 8 + 1) / symbol, 1));
			}
		}
		return rates;
	}
}

/// <summary>HE data rates (Mb/s) of the MCS that an HE-MCS map supports.</summary>
public static class RateTables
{
	// Coded bits per subcarrier (N_BPSCS x R) of HE-MCS 0-11.
	private static readonly double[] BitsPerSubcarrier = { 0.5, 1.0, 1.5, 2.0, 3.0, 4.0, 4.5, 5.0, 6.0, 20.0 / 3, 7.5, 25.0 / 3 };

	/// <summary>
	/// The rates of MCS 0-7, 0-9 or 0-11 of every spatial stream that the map supports: data subcarriers
	/// (234, 468, 980, 1960 for 20, 40, 80, 160 MHz) x N_BPSCS x R x N_SS / (12.8 us + guard interval).
	/// </summary>
	public static List<double> CollectRates(MediaTypes.MediaReader mcsMap, string guardInterval, int width, bool macBit26)
	{
		List<double> rates = new List<double>();
		int subcarriers = width == 1 ? 234 : width == 2 ? 468 : width == 3 ? 980 : 1960;
		string number = new string(guardInterval.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
		double symbol = 12.8 + (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double gi) ? gi : 0.8);
		MediaTypes.StreamKind?[] streams = { mcsMap.Stream1(), mcsMap.Stream2(), mcsMap.Stream3(), mcsMap.Stream4(), mcsMap.Stream5(), mcsMap.Stream6(), mcsMap.Stream7(), mcsMap.Stream8() };
		for (int stream = 0; stream < streams.Length; stream++)
		{
			if (streams[stream] == MediaTypes.StreamKind.None)
			{
				continue;
			}
			int maxMcs = streams[stream] == MediaTypes.StreamKind.Mcs0To11 ? 11 : streams[stream] == MediaTypes.StreamKind.Mcs0To9 ? 9 : 7;
			for (int mcs = 0; mcs <= maxMcs; mcs++)
			{
				rates.Add(Math.Round(subcarriers * BitsPerSubcarrier[mcs] * (stream + 1) / symbol, 1));
			}
		}
		return rates;
	}
}
