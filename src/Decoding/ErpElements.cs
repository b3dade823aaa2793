/*
 * Wraps an information element and, on first use, turns the first byte of its data into a bit
 * view, exposing index 2 of that view as a flag.
 */
using System.Collections;

public static class ErpElements
{
	public sealed class ErpParameters
	{
		public BitArray Bits;

		public byte[] Data;

		public ErpParameters(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public bool BarkerPreambleMode() => Bits[2];
	}

	public class ieee80211_erp_information
	{
		public InformationElements.InformationElement Information_Element;

		private ErpParameters erpParameters;

		public ErpParameters ieee80211_erp_parameters
		{
			get
			{
				if (erpParameters == null)
				{
					// Built once on the first read and reused afterwards, so later reads return
					// the same parser.
					erpParameters = new ErpParameters(WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 1));
				}
				return erpParameters;
			}
		}

		public ieee80211_erp_information(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}
}
