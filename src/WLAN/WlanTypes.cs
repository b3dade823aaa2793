using System;
using System.Runtime.InteropServices;

namespace WinFi.WLAN
{
	// Flags that WlanHelpers.DescribeCapabilityFlag names (1, 2, 4, 0x80000000); nothing else reads them.
	[Flags]
	public enum CapabilityFlags : uint
	{
	}

	/// <summary>
	/// One BSS as the Windows WLAN API reports it (WLAN_BSS_ENTRY). Recordings store these marshalled bytes,
	/// so the layout is the native one: 360 bytes, bInRegDomain a one-byte BOOLEAN.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WlanBssEntry
	{
		public Dot11Ssid dot11Ssid;

		public uint phyId;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] dot11Bssid;

		public Dot11BssType dot11BssType;

		public Dot11PhyType dot11BssPhyType;

		public int rssi;

		public uint linkQuality;

		[MarshalAs(UnmanagedType.U1)]
		public bool inRegDomain;

		public ushort BeaconPeriod;

		public ulong timestamp;

		public ulong hostTimestamp;

		public ushort capabilityInformation;

		public uint chCenterFrequency;

		public WlanRateSet wlanRateSet;

		public uint ieOffset;

		public uint ieSize;
	}

	/// <summary>WLAN_RATE_SET: bit 15 marks a basic rate, the low 15 bits count 500 kb/s.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WlanRateSet
	{
		private uint rateSetLength;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)]
		private ushort[] rateSet;

		public ushort[] Rates
		{
			get
			{
				ushort[] rates = new ushort[rateSet == null ? 0 : Math.Min(rateSetLength / 2, (uint)rateSet.Length)];
				if (rates.Length > 0)
				{
					Array.Copy(rateSet, rates, rates.Length);
				}
				return rates;
			}
		}
	}

	/// <summary>One BSS entry of the WLAN API with its information elements (the ieOffset/ieSize bytes).</summary>
	public class WinFiBssEntry
	{
		public WinFiBssEntry(WlanBssEntry entry)
		{
			BaseEntry = entry;
		}

		public WlanBssEntry BaseEntry { get; set; }

		public byte[] IEs { get; set; }
	}
}
