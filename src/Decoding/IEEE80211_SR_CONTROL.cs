/*
 * Decodes a Spatial Reuse Parameter Set element whose optional fields shift according to flags in
 * its SR Control octet. Byte 0 is the extension ID and byte 1 the control octet. The non-SRG
 * offset takes byte 2 only when its flag is set, and the SRG fields follow at the next free byte.
 * Getters consult the control field, created on first use, to choose offsets, then cache values.
 * While a flag is clear, its fields stay null.
 */
using System.Collections;

public static partial class SpatialReuse
{
	public class ieee80211_spatial_reuse_parameter_set
	{
		public InformationElements.InformationElement Information_Element;

		private int? elementId;

		private SrControlField srControl;

		private int? nonSrgObssPdMaxOffsetValue;

		private int? srgObssPdMinOffsetValue;

		private int? srgObssPdMaxOffsetValue;

		private BitArray srgBssColorBitmapValue;

		private BitArray srgPartialBssidBitmapValue;

		public int? elementIdExtension
		{
			get
			{
				if (!elementId.HasValue && Information_Element.ItsData.Length > 0)
				{
					elementId = Information_Element.ItsData[0];
				}
				return elementId;
			}
		}

		public SrControlField ieee80211_spatial_reuse_parameter_set_sr_control_field
		{
			get
			{
				if (srControl == null)
				{
					srControl = new SrControlField(WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 1));
				}
				return srControl;
			}
		}

		public int? nonSrgObssPdMaxOffset
		{
			get
			{
				// Requires the non-SRG flag and at least three bytes. Otherwise the value is null.
				if (!nonSrgObssPdMaxOffsetValue.HasValue && ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent() && Information_Element.ItsData.Length > 2)
				{
					nonSrgObssPdMaxOffsetValue = Information_Element.ItsData[2];
				}
				return nonSrgObssPdMaxOffsetValue;
			}
		}

		public int? srgObssPdMinOffset
		{
			get
			{
				if (!srgObssPdMinOffsetValue.HasValue && ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())
				{
					// Without the non-SRG byte, the SRG minimum moves down to offset 2. For
					// example, with control bits 2 and 3 both set, it is read from offset 3.
					int index = ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent() ? 3 : 2;
					if (Information_Element.ItsData.Length > index)
					{
						srgObssPdMinOffsetValue = Information_Element.ItsData[index];
					}
				}
				return srgObssPdMinOffsetValue;
			}
		}

		public int? srgObssPdMaxOffset
		{
			get
			{
				if (!srgObssPdMaxOffsetValue.HasValue && ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())
				{
					// One byte past the SRG minimum: 4 with the non-SRG byte, 3 without.
					int index = ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent() ? 4 : 3;
					if (Information_Element.ItsData.Length > index)
					{
						srgObssPdMaxOffsetValue = Information_Element.ItsData[index];
					}
				}
				return srgObssPdMaxOffsetValue;
			}
		}

		public BitArray srgBssColorBitmap
		{
			get
			{
				if (srgBssColorBitmapValue == null && ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())
				{
					srgBssColorBitmapValue = new BitArray(8);
					// The colour bitmap is eight bytes after the two SRG offsets, starting at 5
					// with the non-SRG byte or 4 without.
					srgBssColorBitmapValue = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(Information_Element.ItsData, ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent() ? 5 : 4, 8));
				}
				return srgBssColorBitmapValue;
			}
		}

		public BitArray srgPartialBssidBitmap
		{
			get
			{
				if (srgPartialBssidBitmapValue == null && ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())
				{
					srgPartialBssidBitmapValue = new BitArray(8);
					// The partial BSSID bitmap follows the eight colour bytes, starting at 13 or
					// 12.
					srgPartialBssidBitmapValue = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(Information_Element.ItsData, ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent() ? 13 : 12, 8));
				}
				return srgPartialBssidBitmapValue;
			}
		}

		public ieee80211_spatial_reuse_parameter_set(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}
	}

	public sealed partial class SrControlField
	{
		public BitArray Bits;

		public byte[] Octets;

		private byte[] rawValue;

		public SrControlField(byte[] data)
		{
			Octets = data;
			Bits = WlanHelpers.ToBitArray(Octets);
		}

		public bool PsrDisallowed() => Bits[0];

		public bool NonSrgObssPdSrDisallowed() => Bits[1];

		/// <summary>
		/// Bits 2 and 3 choose the offsets the parameter-set getters use for every optional field.
		/// </summary>
		public bool NonSrgOffsetPresent() => Bits[2];

		public bool SrgInformationPresent() => Bits[3];

		public bool HesigaSpatialReuseValue15Allowed() => Bits[4];

		/// <summary>
		/// Bits 5–7 are packed into bytes on first call and cached.
		/// </summary>
		public byte[] Reserved() => rawValue ?? (rawValue = WlanHelpers.BitsToBytes(Bits, 5, 3));
	}
}
