/*
 * Exposes an RM Enabled Capabilities element as named views over the bits of its whole data. Flags
 * at positions 0–17 and 27–35 are single bits, and three 3-bit fields starting at 18, 21 and 24
 * are packed into integers. The bit array is built once in the constructor, so each property only
 * indexes it. A property whose bit lies beyond the array's length throws instead of returning
 * false.
 */
using System.Collections;

public static class RadioMeasurements
{
	public class ieee80211_rm_enabled_capabilities
	{
		public InformationElements.InformationElement Information_Element;

		public BitArray bits;

		public bool LinkMeasurementCapabilityEnabled => bits[0];

		public bool NeighborReportCapabilityEnabled => bits[1];

		public bool ParallelMeasurementsCapabilityEnabled => bits[2];

		public bool RepeatedMeasurementsCapabilityEnabled => bits[3];

		public bool BeaconPassiveMeasurementCapabilityEnabled => bits[4];

		public bool BeaconActiveMeasurementCapabilityEnabled => bits[5];

		public bool BeaconTableMeasurementCapabilityEnabled => bits[6];

		public bool BeaconMeasurementReportingConditionsCapabilityEnabled => bits[7];

		public bool FrameMeasurementCapabilityEnabled => bits[8];

		public bool ChannelLoadMeasurementCapabilityEnabled => bits[9];

		public bool NoiseHistogramMeasurementCapabilityEnabled => bits[10];

		public bool StatisticsMeasurementCapabilityEnabled => bits[11];

		public bool LCIMeasurementCapabilityEnabled => bits[12];

		public bool LCIAzimuthCapabilityEnabled => bits[13];

		public bool TransmitStreamCategoryMeasurementCapabilityEnabled => bits[14];

		public bool TriggeredTransmitStreamCategoryMeasurementCapabilityEnabled => bits[15];

		public bool APChannelReportCapabilityEnabled => bits[16];

		public bool RMMIBCapabilityEnabled => bits[17];

		/// <summary>
		/// Three bits, 18 through 20, ending just before the non-operating duration at 21.
		/// </summary>
		public int OperatingChannelMaxMeasurementDuration => WlanHelpers.BitsToFirstByte(bits, 18, 3);

		public int NonoperatingChannelMaxMeasurementDuration => WlanHelpers.BitsToFirstByte(bits, 21, 3);

		/// <summary>
		/// Bits 24–26 are the first three bits of the fourth data byte.
		/// </summary>
		public int MeasurementPilotCapability => WlanHelpers.BitsToFirstByte(bits, 24, 3);

		public bool MeasurementPilotTransmissionInformationCapabilityEnabled => bits[27];

		public bool NeighborReportTSFOffsetCapabilityEnabled => bits[28];

		public bool RCPIMeasurementCapabilityEnabled => bits[29];

		public bool RSNIMeasurementCapabilityEnabled => bits[30];

		/// <summary>
		/// Bit 31 is the last bit of the fourth byte. The properties after it need a fifth byte.
		/// </summary>
		public bool BSSAverageAccessDelayCapabilityEnabled => bits[31];

		public bool BSSAvailableAdmissionCapacityCapabilityEnabled => bits[32];

		public bool AntennaCapabilityEnabled => bits[33];

		public bool FTMRangeReportCapabilityEnabled => bits[34];

		/// <summary>
		/// Bit 35, the highest position read here, so complete flag coverage needs at least five
		/// bytes.
		/// </summary>
		public bool CivicLocationMeasurementCapabilityEnabled => bits[35];

		public ieee80211_rm_enabled_capabilities(InformationElements.InformationElement ie)
		{
			Information_Element = ie;
			bits = WlanHelpers.ToBitArray(Information_Element.ItsData);
		}
	}
}
