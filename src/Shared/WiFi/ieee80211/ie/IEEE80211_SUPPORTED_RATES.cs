/*
 * Turns each byte of a Supported Rates element into a rate entry. The top bit marks a basic rate,
 * and the low seven bits, multiplied by 500, give the stored rate.
 */
using System;
using System.Collections;
using WinFi.Shared.WiFi.ieee80211.ie;

public static class SupportedRatesElements2
{
	public class ieee80211_supported_rates
	{
		public InformationElements.InformationElement Information_Element;

		public ieee80211_supported_rate[] rates;

		public ieee80211_supported_rates(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
			byte[] array = new byte[Information_Element.ItsData.Length];
			// One entry per data byte, kept in element order.
			rates = new ieee80211_supported_rate[Information_Element.ItsData.Length];
			Array.Copy(Information_Element.ItsData, 0, array, 0, Information_Element.ItsData.Length);
			int num = 0;
			foreach (byte b in array)
			{
				byte[] byteValue = new byte[1] { b };
				BitArray bits = new BitArray(8);
				bits = new BitArray(byteValue);
				// BitArray indexes a byte least significant bit first, so bits[7] is the 0x80 bit.
				bool basic = bits[7];
				// Clearing the flag before copying back leaves only the rate. For example, 0x82
				// gives basic true and 2 × 500 = 1000.
				bits[7] = false;
				byte[] array2 = new byte[1];
				bits.CopyTo(array2, 0);
				// The largest value is 127 × 500 = 63500, which fits a ushort.
				rates[num] = new ieee80211_supported_rate
				{
					basic = basic,
					rate = (ushort)(Convert.ToInt32(array2[0]) * 500)
				};
				num++;
			}
		}
	}
}

namespace WinFi.Shared.WiFi.ieee80211.ie
{
	public struct ieee80211_supported_rate
	{
		public bool basic;

		public ushort rate;
	}
}
