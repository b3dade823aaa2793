/*
 * Decodes an Extended Supported Rates element into one ieee80211_supported_rate per payload byte.
 * The constructor eagerly splits each byte into a basic-rate flag and a scaled rate value.
 */
using System;
using System.Collections;
using WinFi.Shared.WiFi.ieee80211.ie;

public static class SupportedRatesElements
{
    public class ieee80211_extended_supported_rates
    {
        public InformationElements.InformationElement Information_Element;
        public ieee80211_supported_rate[] rates;

        public ieee80211_extended_supported_rates(InformationElements.InformationElement ie)
        {
            Information_Element = ie;
            byte[] data = new byte[Information_Element.ItsData.Length];
            // The array is sized to the payload, one entry per byte; an empty payload gives an
            // empty array.
            rates = new ieee80211_supported_rate[Information_Element.ItsData.Length];
            Array.Copy(Information_Element.ItsData, 0, data, 0, Information_Element.ItsData.Length);

            int index = 0;
            foreach (byte value in data)
            {
                BitArray bits = new BitArray(new byte[] { value });
                // A BitArray built from one byte indexes from the least significant bit, so index
                // 7 is the top bit. Clearing it leaves the 7-bit rate.
                bool isBasic = bits[7];
                bits[7] = false;
                byte[] rateValue = new byte[1];
                bits.CopyTo(rateValue, 0);
                // The rate is scaled by 500: byte 0x8C gives basic = true and 12 × 500 = 6000. The
                // largest value, 127 × 500 = 63500, still fits in a ushort.
                rates[index] = new ieee80211_supported_rate() { basic = isBasic, rate = (ushort)(Convert.ToInt32(rateValue[0]) * 500) };
                index++;
            }
        }
    }
}
