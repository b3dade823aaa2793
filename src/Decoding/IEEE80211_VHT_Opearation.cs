/*
 * Decodes a VHT Operation element. Bytes 0–2 become an operation information field and bytes 3–4 a
 * basic MCS map, both created on first access and cached. The information field reads its three
 * octets as channel width, center frequency segment 0 and segment 1, caching each. Two helper
 * methods return the segments under other names.
 */
using System.Collections;

public static partial class VhtOperationElements
{
	public class ieee80211_vht_opearation
	{
		public InformationElements.InformationElement Information_Element;

		private VhtOperationInformationField operationInformation;

		private VhtMcsMap.RawFrame mcsMap;

		public VhtOperationInformationField ieee80211_vht_opearation_information
		{
			get
			{
				if (operationInformation == null)
				{
					operationInformation = new VhtOperationInformationField(WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 3));
				}
				return operationInformation;
			}
		}

		public VhtMcsMap.RawFrame ieee80211_vht_mcs_map
		{
			get
			{
				if (mcsMap == null)
				{
					mcsMap = new VhtMcsMap.RawFrame(WlanHelpers.SliceBytes(Information_Element.ItsData, 3, 2));
				}
				return mcsMap;
			}
		}

		public ieee80211_vht_opearation(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public sealed class VhtOperationInformationField
	{
		public BitArray Bits;

		public byte[] Octets;

		private VhtChannelWidth? channelWidth;

		private int? centerFrequencySegment0;

		private int? centerFrequencySegment1;

		public VhtOperationInformationField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		public VhtChannelWidth? ChannelWidth()
		{
			if (!channelWidth.HasValue)
			{
				// The cast performs no range check, so an octet above 3 yields an unnamed enum
				// value rather than an error.
				channelWidth = (VhtChannelWidth)Octets[0];
			}
			return channelWidth;
		}

		public int? CenterFrequencySegment0()
		{
			if (!centerFrequencySegment0.HasValue)
			{
				centerFrequencySegment0 = Octets[1];
			}
			return centerFrequencySegment0;
		}

		public int? CenterFrequencySegment1()
		{
			if (!centerFrequencySegment1.HasValue)
			{
				centerFrequencySegment1 = Octets[2];
			}
			return centerFrequencySegment1;
		}

		/// <summary>
		/// Delegates, so the cached segment value is shared with CenterFrequencySegment0.
		/// </summary>
		public int? GetCenterFrequency() => CenterFrequencySegment0();

		public int? GetSecondaryChannel() => CenterFrequencySegment1();
	}

	/// <summary>
	/// Values 0–3 follow declaration order, matching the raw octet cast in ChannelWidth. For
	/// example, octet 1 gives Width80.
	/// </summary>
	public enum VhtChannelWidth
	{
		Width20Or40,
		Width80,
		Width160,
		Width80Plus80
	}
}
