/*
 * Decodes an HT operation information element. ieee80211_ht_opearation reads the primary channel
 * from data byte 0. On first use it wraps the slice at offset 1 (count 5) in HtOperationInfo and
 * the slice at offset 6 (count 16) in a WifiRates.StreamCapability, and reuses each once built.
 * HtOperationInfo builds its BitArray once and caches each field it casts from it.
 */
using System.Collections;

public static partial class HtOperationTypes
{
	public sealed class HtOperationInfo
	{
		public BitArray Bits;

		public byte[] Data;

		private SecondaryOffsetType? secondaryOffset;

		private ChannelWidthType? channelWidth;

		private ProtectionType? protection;

		private ushort? operationMode;

		private ushort? stbcInformation;

		public HtOperationInfo(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		/// <summary>
		/// Returns the same BitArray instance as Bits, not a copy, so a change made through either
		/// one is seen by both.
		/// </summary>
		public BitArray InformationBits => Bits;

		public SecondaryOffsetType? SecondaryChannelOffset()
		{
			if (!secondaryOffset.HasValue)
			{
				// Cast to SecondaryOffsetType: 0 is None, 1 is Above, 2 is Reserved and 3 is
				// Below.
				secondaryOffset = (SecondaryOffsetType)WlanHelpers.BitsToFirstByte(Bits, 0, 2);
			}
			return secondaryOffset;
		}

		public ChannelWidthType? StaChannelWidth()
		{
			if (!channelWidth.HasValue)
			{
				channelWidth = (ChannelWidthType)WlanHelpers.BitsToFirstByte(Bits, 2, 1);
			}
			return channelWidth;
		}

		public ProtectionType? HtProtection()
		{
			if (!protection.HasValue)
			{
				// Read starting at index 8 of Bits; values 0 to 3 map to None, NonMember,
				// TwentyMhz and NonHtMixed.
				protection = (ProtectionType)WlanHelpers.BitsToFirstByte(Bits, 8, 2);
			}
			return protection;
		}
	}

	public class ieee80211_ht_opearation
	{
		public InformationElements.InformationElement Information_Element;

		private int? primaryChannelValue;

		private HtOperationInfo operationInformation;

		private WifiRates.StreamCapability mcsSet;

		public int? primaryChannel
		{
			get
			{
				if (!primaryChannelValue.HasValue)
				{
					// The byte is widened to int, so the value is 0 to 255. An empty ItsData makes
					// this index throw.
					primaryChannelValue = Information_Element.ItsData[0];
				}
				return primaryChannelValue;
			}
		}

		public HtOperationInfo ieee80211_ht_opearation_information
		{
			get
			{
				if (operationInformation == null)
				{
					operationInformation = new HtOperationInfo(WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 5));
				}
				return operationInformation;
			}
		}

		public WifiRates.StreamCapability ieee80211_ht_mcs_set
		{
			get
			{
				if (mcsSet == null)
				{
					mcsSet = new WifiRates.StreamCapability(WlanHelpers.SliceBytes(Information_Element.ItsData, 6, 16));
				}
				return mcsSet;
			}
		}

		public ieee80211_ht_opearation(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public enum SecondaryOffsetType
	{
		None,
		Above,
		Reserved,
		Below
	}

	public enum ChannelWidthType
	{
		Width20,
		Any
	}

	public enum ProtectionType
	{
		None,
		NonMember,
		TwentyMhz,
		NonHtMixed
	}
}
