/*
 * Splits a VHT Capabilities element into a four-byte capabilities info field at offset 0 and an
 * eight-byte MCS/NSS set at offset 4. Each part is built from its slice on first access and
 * cached. The info field exposes its bits, and within this class only the two short guard interval
 * flags are decoded.
 */
using System.Collections;

public static partial class VhtElements
{
	public class ieee80211_vht_capabilities
	{
		public InformationElements.InformationElement Information_Element;

		private VhtCapabilitiesInfoField capabilitiesInfo;

		private VhtMcsNss.McsNssSet mcsNssSet;

		public VhtCapabilitiesInfoField ieee80211_vht_capabilities_info_field
		{
			get
			{
				if (capabilitiesInfo == null)
				{
					capabilitiesInfo = new VhtCapabilitiesInfoField(WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 4));
				}
				return capabilitiesInfo;
			}
		}

		public VhtMcsNss.McsNssSet ieee80211_vht_mcss_nss_set
		{
			get
			{
				if (mcsNssSet == null)
				{
					// Offset 4 directly follows the four info bytes, so the complete element spans
					// 12 bytes.
					mcsNssSet = new VhtMcsNss.McsNssSet(WlanHelpers.SliceBytes(Information_Element.ItsData, 4, 8));
				}
				return mcsNssSet;
			}
		}

		public ieee80211_vht_capabilities(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public sealed class VhtCapabilitiesInfoField
	{
		public BitArray Bits;

		public byte[] Octets;

		private int? maxMpduLength;

		private int? supportedChannelWidthSet;

		private VhtRxStbc? rxStbc;

		private int? beamformeeStsCapability;

		private int? soundingDimensionsCount;

		private int? maxAmpduLengthExponent;

		private VhtLinkAdaptation? linkAdaptation;

		private int? extendedNssBandwidthSupport;

		public VhtCapabilitiesInfoField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		/// <summary>
		/// Bits 5 and 6 both lie in the first info octet.
		/// </summary>
		public bool ShortGi80() => Bits[5];

		public bool ShortGi160() => Bits[6];
	}
}
