/*
 * Decodes an HT capabilities information element into typed fields. ieee80211_ht_capabilities
 * keeps the element and, on first access to each property, slices a range of its data and wraps it
 * in a parser class; later accesses return that same parser. Each parser turns its bytes into a
 * BitArray once in its constructor. Flag queries index that array directly, and multi-bit fields
 * are read through WlanHelpers.BitsToFirstByte and cached in a nullable field. The enumerations
 * name the numeric codes, but the casts do not reject numbers outside the named members.
 */
using System;
using System.Collections;

public static partial class HtCapabilityTypes
{
	/// <summary>
	/// Wraps the slice taken at offset 2. Each of the three getters caches its value after the
	/// first call and never re-reads Data or Bits afterwards.
	/// </summary>
	public sealed class AmpduParameters
	{
		public BitArray Bits;

		public byte[] Data;

		private double? maxAmpduLength;

		private MpduDensityType? mpduDensity;

		private int? reservedBits;

		public AmpduParameters(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public double? MaxAmpduLength()
		{
			if (!maxAmpduLength.HasValue)
			{
				// The exponent is 13 plus the field value, so a field of 0 gives 2^13 = 8192 and a
				// field of 3 gives 2^16 = 65536.
				maxAmpduLength = Math.Pow(2.0, 13 + WlanHelpers.BitsToFirstByte(Bits, 0, 2));
			}
			return maxAmpduLength;
		}

		public MpduDensityType? MpduDensity()
		{
			if (!mpduDensity.HasValue)
			{
				// The number is cast straight to MpduDensityType, so 0 maps to NoRestriction and 7
				// to Sixteen; any other number stays an unnamed value rather than failing.
				mpduDensity = (MpduDensityType)WlanHelpers.BitsToFirstByte(Bits, 2, 3);
			}
			return mpduDensity;
		}

		public int? ReservedBits()
		{
			if (!reservedBits.HasValue)
			{
				reservedBits = WlanHelpers.BitsToFirstByte(Bits, 3, 3);
			}
			return reservedBits;
		}
	}

	/// <summary>
	/// Each getter returns one index of Bits built from the slice at offset 25; nothing is cached,
	/// so every call indexes Bits again.
	/// </summary>
	public sealed class AselCapabilities
	{
		public BitArray Bits;

		public byte[] Data;

		public AselCapabilities(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public bool TransmitAntennaSelection()
		{
			return Bits[0];
		}

		public bool ReceiveAntennaSelection()
		{
			return Bits[1];
		}

		public bool TransmitSoundingCsi()
		{
			return Bits[2];
		}

		public bool AntennaIndicesFeedbackCsi()
		{
			return Bits[3];
		}

		public bool ExplicitCsiFeedbackCapable()
		{
			return Bits[4];
		}

		public bool AntennaIndicesFeedback()
		{
			return Bits[5];
		}

		public bool ExplicitCsiFeedback()
		{
			return Bits[6];
		}

		public bool AntennaSelectionSupported()
		{
			return Bits[7];
		}

	}

	/// <summary>
	/// Parses the slice taken at offset 0. Flags index Bits on every call, while the enum and
	/// length fields are cached after their first use.
	/// </summary>
	public sealed class TxCapabilityInfo
	{
		public BitArray Bits;

		public byte[] Data;

		private SecondaryChannelOffset? channelWidth;

		private SmPowerSaveMode? smPowerSave;

		private RxStbcMode? rxStbc;

		private int? maxAmsduLength;

		public TxCapabilityInfo(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public bool LdpcCoding()
		{
			return Bits[0];
		}

		public SecondaryChannelOffset? ChannelWidth()
		{
			if (!channelWidth.HasValue)
			{
				// Only 0 and 1 have names here, None and Both; the cast result is kept in
				// channelWidth.
				channelWidth = (SecondaryChannelOffset)WlanHelpers.BitsToFirstByte(Bits, 1, 1);
			}
			return channelWidth;
		}

		public SmPowerSaveMode? SmPowerSave()
		{
			if (!smPowerSave.HasValue)
			{
				// Values 0 to 3 map in order to Static, Dynamic, Reserved and Disabled.
				smPowerSave = (SmPowerSaveMode)WlanHelpers.BitsToFirstByte(Bits, 2, 2);
			}
			return smPowerSave;
		}

		public bool GreenfieldSupported()
		{
			return Bits[4];
		}

		public bool ShortGiFor20Mhz()
		{
			return Bits[5];
		}

		public bool ShortGiFor40Mhz()
		{
			return Bits[6];
		}

		public bool TxStbcSupported()
		{
			return Bits[7];
		}

		public RxStbcMode? RxStbc()
		{
			if (!rxStbc.HasValue)
			{
				// Values 0 to 3 map to None, One, Two and Three.
				rxStbc = (RxStbcMode)WlanHelpers.BitsToFirstByte(Bits, 8, 2);
			}
			return rxStbc;
		}

		public bool DelayedBlockAck()
		{
			return Bits[10];
		}

		public int? MaxAmsduLength()
		{
			if (!maxAmsduLength.HasValue)
			{
				// A clear index 11 gives 3839 and a set one gives 7935. The value is fixed at the
				// first call, even if Bits is later replaced.
				maxAmsduLength = ((!Bits[11]) ? 3839 : 7935);
			}
			return maxAmsduLength;
		}

		public bool DssCckIn40Mhz()
		{
			return Bits[12];
		}

		public bool PsmpSupported()
		{
			return Bits[13];
		}

		public bool FortyMhzIntolerant()
		{
			return Bits[14];
		}

		public bool LSigTxopProtection()
		{
			return Bits[15];
		}

	}

	/// <summary>
	/// Parses the slice taken at offset 19 into flags, enum codes and raw numbers. The enum and
	/// number results are cached on their first call.
	/// </summary>
	public sealed class ExtendedCapabilities
	{
		public BitArray Bits;

		public byte[] Data;

		private PcoTransitionMode? pcoTransitionTime;

		private int? mfbControl;

		private McsFeedbackMode? htControlMode;

		private int? reservedField;

		public ExtendedCapabilities(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		private bool PcoSupported()
		{
			return Bits[0];
		}

		public PcoTransitionMode? PcoTransitionTime()
		{
			if (!pcoTransitionTime.HasValue)
			{
				// Cast to PcoTransitionMode: 0 is None, 1 is Us400, 2 is Ms1_5 and 3 is Ms5.
				pcoTransitionTime = (PcoTransitionMode)WlanHelpers.BitsToFirstByte(Bits, 1, 2);
			}
			return pcoTransitionTime;
		}

		public int? MfbControl()
		{
			if (!mfbControl.HasValue)
			{
				mfbControl = WlanHelpers.BitsToFirstByte(Bits, 3, 5);
			}
			return mfbControl;
		}

		public McsFeedbackMode? HtControlMode()
		{
			if (!htControlMode.HasValue)
			{
				// Cast to McsFeedbackMode: 0 is None, 1 is Reserved, 2 is Unsolicited and 3 is
				// Both.
				htControlMode = (McsFeedbackMode)WlanHelpers.BitsToFirstByte(Bits, 8, 2);
			}
			return htControlMode;
		}

		public bool RdResponder()
		{
			return Bits[10];
		}

		public bool ServiceIntervalGranularity()
		{
			return Bits[11];
		}

		public int? ReservedField()
		{
			if (!reservedField.HasValue)
			{
				reservedField = WlanHelpers.BitsToFirstByte(Bits, 12, 4);
			}
			return reservedField;
		}
	}

	/// <summary>
	/// Parses the slice taken at offset 21. Indices 0 to 5 and 8 to 10 are read as flags on every
	/// call. The reads starting at 6, 11 and every second index from 13 to 27 are cast to the
	/// member-less enums below and cached. The read from 29 is cached as a plain int.
	/// </summary>
	public sealed class TransmitBeamingCapabilities
	{
		public BitArray Bits;

		public byte[] Data;

		private ImplicitCalibrationMode? calibrationSupport;

		private CsiMode? csiFeedbackMode;

		private SteeringMode? steeringFeedbackMode;

		private CsiAntennaMode? csiBeamformerAntennas;

		private MatrixMode? matrixFeedbackMode;

		private ChannelEstimationMode? channelEstimationCount;

		private SteeringAntennaMode? steeringAntennas;

		private GroupingType? groupingMode;

		private CsiNumberMode? csiNumberOfAntennas;

		private SteeringNumberMode? steeringNumberOfAntennas;

		private int? reservedField;

		public TransmitBeamingCapabilities(byte[] data)
		{
			Data = data;
			Bits = WlanHelpers.ToBitArray(Data);
		}

		public bool ImplicitTxBeaming()
		{
			return Bits[0];
		}

		public bool ReceiveStaggeredSounding()
		{
			return Bits[1];
		}

		public bool TransmitStaggeredSounding()
		{
			return Bits[2];
		}

		public bool ReceiveNdpCapable()
		{
			return Bits[3];
		}

		public bool TransmitNdpCapable()
		{
			return Bits[4];
		}

		public bool ImplicitBeamformingCapable()
		{
			return Bits[5];
		}

		public ImplicitCalibrationMode? CalibrationSupport()
		{
			if (!calibrationSupport.HasValue)
			{
				calibrationSupport = (ImplicitCalibrationMode)WlanHelpers.BitsToFirstByte(Bits, 6, 2);
			}
			return calibrationSupport;
		}

		public bool ExplicitCsiCapable()
		{
			return Bits[8];
		}

		public bool ExplicitCompressedSteering()
		{
			return Bits[9];
		}

		public bool ExplicitTxBeamforming()
		{
			return Bits[10];
		}

		public CsiMode? CsiFeedbackMode()
		{
			if (!csiFeedbackMode.HasValue)
			{
				csiFeedbackMode = (CsiMode)WlanHelpers.BitsToFirstByte(Bits, 11, 2);
			}
			return csiFeedbackMode;
		}

		public SteeringMode? SteeringFeedbackMode()
		{
			if (!steeringFeedbackMode.HasValue)
			{
				steeringFeedbackMode = (SteeringMode)WlanHelpers.BitsToFirstByte(Bits, 13, 2);
			}
			return steeringFeedbackMode;
		}

		public CsiAntennaMode? CsiBeamformerAntennas()
		{
			if (!csiBeamformerAntennas.HasValue)
			{
				csiBeamformerAntennas = (CsiAntennaMode)WlanHelpers.BitsToFirstByte(Bits, 15, 2);
			}
			return csiBeamformerAntennas;
		}

		public MatrixMode? MatrixFeedbackMode()
		{
			if (!matrixFeedbackMode.HasValue)
			{
				matrixFeedbackMode = (MatrixMode)WlanHelpers.BitsToFirstByte(Bits, 17, 2);
			}
			return matrixFeedbackMode;
		}

		public ChannelEstimationMode? ChannelEstimationCount()
		{
			if (!channelEstimationCount.HasValue)
			{
				channelEstimationCount = (ChannelEstimationMode)WlanHelpers.BitsToFirstByte(Bits, 19, 2);
			}
			return channelEstimationCount;
		}

		public SteeringAntennaMode? SteeringAntennas()
		{
			if (!steeringAntennas.HasValue)
			{
				steeringAntennas = (SteeringAntennaMode)WlanHelpers.BitsToFirstByte(Bits, 21, 2);
			}
			return steeringAntennas;
		}

		public GroupingType? GroupingMode()
		{
			if (!groupingMode.HasValue)
			{
				groupingMode = (GroupingType)WlanHelpers.BitsToFirstByte(Bits, 23, 2);
			}
			return groupingMode;
		}

		public CsiNumberMode? CsiNumberOfAntennas()
		{
			if (!csiNumberOfAntennas.HasValue)
			{
				csiNumberOfAntennas = (CsiNumberMode)WlanHelpers.BitsToFirstByte(Bits, 25, 2);
			}
			return csiNumberOfAntennas;
		}

		public SteeringNumberMode? SteeringNumberOfAntennas()
		{
			if (!steeringNumberOfAntennas.HasValue)
			{
				steeringNumberOfAntennas = (SteeringNumberMode)WlanHelpers.BitsToFirstByte(Bits, 27, 2);
			}
			return steeringNumberOfAntennas;
		}

		public int? ReservedField()
		{
			if (!reservedField.HasValue)
			{
				reservedField = WlanHelpers.BitsToFirstByte(Bits, 29, 3);
			}
			return reservedField;
		}
	}

	/// <summary>
	/// Holds its own copy of the element struct, but the ItsData array is shared with the caller.
	/// If the second SliceBytes argument is an offset and the third a byte count, the six
	/// properties cover bytes 0–1, 2, 3–18, 19–20, 21–24 and 25, which is 26 bytes in all.
	/// </summary>
	public class ieee80211_ht_capabilities
	{
		public InformationElements.InformationElement Information_Element;

		private TxCapabilityInfo infoField;

		private AmpduParameters ampduParameters;

		private WifiRates.StreamCapability mcsSet;

		private ExtendedCapabilities extendedCapabilities;

		private TransmitBeamingCapabilities beamingCapabilities;

		private AselCapabilities aselCapabilities;

		public ieee80211_ht_capabilities(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
		}

		public TxCapabilityInfo ieee80211_ht_capabilities_info_field
		{
			get
			{
				// Created on the first get and kept, so repeated reads share one parser and its
				// cached fields; every property below works the same way.
				if (infoField == null)
				{
					infoField = new TxCapabilityInfo(WlanHelpers.SliceBytes(Information_Element.ItsData, 0, 2));
				}
				return infoField;
			}
		}

		public AmpduParameters ieee80211_ht_capabilities_a_mpdu
		{
			get
			{
				if (ampduParameters == null)
				{
					ampduParameters = new AmpduParameters(WlanHelpers.SliceBytes(Information_Element.ItsData, 2, 1));
				}
				return ampduParameters;
			}
		}

		public WifiRates.StreamCapability ieee80211_ht_mcs_set
		{
			get
			{
				if (mcsSet == null)
				{
					// Passes the sixteen-count slice from offset 3 to WifiRates.StreamCapability,
					// which is also built only once.
					mcsSet = new WifiRates.StreamCapability(WlanHelpers.SliceBytes(Information_Element.ItsData, 3, 16));
				}
				return mcsSet;
			}
		}

		public ExtendedCapabilities ieee80211_ht_capabilities_extended_capabilities
		{
			get
			{
				if (extendedCapabilities == null)
				{
					extendedCapabilities = new ExtendedCapabilities(WlanHelpers.SliceBytes(Information_Element.ItsData, 19, 2));
				}
				return extendedCapabilities;
			}
		}

		public TransmitBeamingCapabilities ieee80211_ht_capabilities_transform_beaming_capabilities
		{
			get
			{
				if (beamingCapabilities == null)
				{
					beamingCapabilities = new TransmitBeamingCapabilities(WlanHelpers.SliceBytes(Information_Element.ItsData, 21, 4));
				}
				return beamingCapabilities;
			}
		}

		public AselCapabilities ieee80211_ht_capabilities_asel_capabilities
		{
			get
			{
				if (aselCapabilities == null)
				{
					aselCapabilities = new AselCapabilities(WlanHelpers.SliceBytes(Information_Element.ItsData, 25, 1));
				}
				return aselCapabilities;
			}
		}
	}

	public enum SecondaryChannelOffset
	{
		None,
		Both
	}

	public enum SmPowerSaveMode
	{
		Static,
		Dynamic,
		Reserved,
		Disabled
	}

	public enum RxStbcMode
	{
		None,
		One,
		Two,
		Three
	}

	/// <summary>
	/// The members are named in the order of codes 0 through 7 read by AmpduParameters.MpduDensity.
	/// </summary>
	public enum MpduDensityType
	{
		NoRestriction,
		Quarter,
		Half,
		One,
		Two,
		Four,
		Eight,
		Sixteen
	}

	public enum PcoTransitionMode
	{
		None,
		Us400,
		Ms1_5,
		Ms5
	}

	public enum McsFeedbackMode
	{
		None,
		Reserved,
		Unsolicited,
		Both
	}

	// Two-bit codes of the transmit beamforming capabilities, read as numbers.
	public enum ImplicitCalibrationMode { }

	public enum CsiMode { }

	public enum SteeringMode { }

	public enum CsiAntennaMode { }

	public enum MatrixMode { }

	public enum ChannelEstimationMode { }

	public enum SteeringAntennaMode { }

	public enum GroupingType { }

	public enum CsiNumberMode { }

	public enum SteeringNumberMode { }
}
