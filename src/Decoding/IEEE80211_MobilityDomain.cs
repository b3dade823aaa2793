/*
 * Decodes a Mobility Domain element on demand. Each property slices its bytes from the wrapped
 * element's data on first read and caches the result. Bytes 0–1 form the MDID, and byte 2 feeds a
 * one-octet capability field whose bit 0 is read as FT over DS.
 */
using System.Collections;

public static class MobilityDomains
{
	public class ieee80211_mobility_domain
	{
		public InformationElements.InformationElement Information_Element;

		/// <summary>
		/// Null until MDID is first read; later reads return the same array.
		/// </summary>
		private byte[] mdid;

		private FtCapabilityField ftCapabilityAndPolicy;

		public byte[] MDID
		{
			get
			{
				if (mdid == null)
				{
					mdid = WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 2);
				}
				return mdid;
			}
		}

		public FtCapabilityField ieee80211_ft_capability_and_policy
		{
			get
			{
				if (ftCapabilityAndPolicy == null)
				{
					// Offset 2 is the byte right after the two MDID bytes.
					ftCapabilityAndPolicy = new FtCapabilityField(WlanHelpers.SliceBytes(Information_Element.ItsData, 2, 1));
				}
				return ftCapabilityAndPolicy;
			}
		}

		public ieee80211_mobility_domain(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public sealed class FtCapabilityField
	{
		public BitArray Bits;

		public byte[] Octets;

		public FtCapabilityField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		public bool FtOverDs() => Bits[0];
	}
}
