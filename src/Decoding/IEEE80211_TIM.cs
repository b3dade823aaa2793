/*
 * Decodes a Traffic Indication Map element. Byte 0 is the DTIM count, byte 1 the DTIM period and
 * byte 2 a bitmap control octet, and the bits after them form the partial virtual bitmap. Scalars
 * and the control wrapper are cached on first read, while the bit view of the whole data is built
 * in the constructor.
 */
using System.Collections;

public static class TrafficIndication
{
	public class ieee80211_tim
	{
		public InformationElements.InformationElement Information_Element;

		public BitArray bits;

		private int? dtimCount;

		private int? dtimPeriod;

		private TimBitmapControlField bitmapControl;

		private BitArray partialVirtualBitmap;

		public int? DTIMCount
		{
			get
			{
				if (!dtimCount.HasValue)
				{
					// Takes a one-byte slice and reads its only byte, so the count lies between 0
					// and 255.
					dtimCount = WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 1)[0];
				}
				return dtimCount;
			}
		}

		public int? DTIMPeriod
		{
			get
			{
				if (!dtimPeriod.HasValue)
				{
					dtimPeriod = WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 1)[0];
				}
				return dtimPeriod;
			}
		}

		public TimBitmapControlField ieee80211_tim_bitmap_control
		{
			get
			{
				if (bitmapControl == null)
				{
					bitmapControl = new TimBitmapControlField(WlanHelpers.SliceBytes(Information_Element.ItsData, 2, 1));
				}
				return bitmapControl;
			}
		}

		public BitArray PartialVirtualBitmap
		{
			get
			{
				if (partialVirtualBitmap == null)
				{
					partialVirtualBitmap = new BitArray(7);
					// Bit 24 is the first bit after the three header bytes.
					partialVirtualBitmap = WlanHelpers.SliceBits(bits, 24, bits.Length - 25);
				}
				return partialVirtualBitmap;
			}
		}

		public ieee80211_tim(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
			bits = WlanHelpers.ToBitArray(Information_Element.ItsData);
		}
	}

	public sealed class TimBitmapControlField
	{
		public BitArray Bits;

		public byte[] Octets;

		private BitArray bitmapOffset;

		public TimBitmapControlField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

	}
}
