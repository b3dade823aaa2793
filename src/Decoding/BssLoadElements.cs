/*
 * Decodes a BSS Load element's payload into a station count, a channel utilization percentage and
 * an available admission capacity. Each value is parsed on first read and cached in a nullable
 * field. The constructor only stores the element and picks a layout version from its declared
 * length. Each property checks the data length before reading, so a short payload yields null, and
 * that null is recomputed on every later read.
 */
using System;

public static class BssLoadElements
{
    public class ieee80211_bssload
    {
        public InformationElements.InformationElement Information_Element;
        /// <summary>
        /// 1 only when the declared length is exactly 4; every other length, including 5, is
        /// treated as layout 2, which makes AvailableAdmissionCapacity two bytes instead of one.
        /// </summary>
        public int Version;
        private uint? stationCount;
        private uint? channelUtilization;
        private uint? availableAdmissionCapacity;

        public ieee80211_bssload(InformationElements.InformationElement ie)
        {
            Information_Element = ie;
            Version = Information_Element.ItsLength == 4 ? 1 : 2;
        }

        public uint? StationCount
        {
            get
            {
                if (!stationCount.HasValue && Information_Element.ItsData.Length >= 2)
                {
                    // Bytes 0–1 are read with BitConverter, which follows the host's byte order.
                    stationCount = BitConverter.ToUInt16(Information_Element.ItsData, 0);
                }
                return stationCount;
            }
        }

        public uint? ChannelUtilization
        {
            get
            {
                if (!channelUtilization.HasValue && Information_Element.ItsData.Length >= 3)
                {
                    // Scales the raw byte to a percentage and truncates: 255 gives 100, and 128
                    // gives 50.19, stored as 50.
                    channelUtilization = (uint)(Convert.ToDouble(Information_Element.ItsData[2]) / 2.55);
                }
                return channelUtilization;
            }
        }

        public uint? AvailableAdmissionCapacity
        {
            get
            {
                if (!availableAdmissionCapacity.HasValue)
                {
                    if (Version == 2)
                    {
                        if (Information_Element.ItsData.Length >= 5)
                        {
                            // Layout 2 reads capacity from the two bytes at offsets 3–4, hence the
                            // length check of at least 5.
                            byte[] capacity = WlanHelpers.SliceBytes(Information_Element.ItsData, 3, 2);
                            availableAdmissionCapacity = BitConverter.ToUInt16(capacity, 0);
                        }
                    }
                    else if (Information_Element.ItsData.Length >= 4)
                    {
                        // Layout 1 reads only the single byte at offset 3.
                        byte[] capacity = WlanHelpers.SliceBytes(Information_Element.ItsData, 3, 1);
                        availableAdmissionCapacity = capacity[0];
                    }
                }
                return availableAdmissionCapacity;
            }
        }
    }
}
