/*
 * Declares value types and enumerations laid out for marshaling between managed code and native
 * WLAN interfaces. They cover connection parameters, notification and connection-state codes,
 * security and profile records, traffic statistics, and SSID, PHY, authentication, cipher and BSS
 * type values. Field order and types define the memory layout, so reordering, adding or removing a
 * field changes how native memory maps onto these structs. Several records hold only private
 * readonly fields with no constructor, so their contents come from marshaled memory rather than
 * managed assignment.
 */
using System;
using System.Runtime.InteropServices;
using WinFi.WLAN;

public struct ConnectionParameters
{
	public WlanConnectionMode ConnectionMode;

	/// <summary>
	/// Marshaled as a pointer to a null-terminated UTF-16 string.
	/// </summary>
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ProfileName;

	/// <summary>
	/// Holds a native address. Marshaling copies the pointer, not the SSID it points to.
	/// </summary>
	public IntPtr SsidPointer;

	private IntPtr desiredBssidList;

	public Dot11BssType BssType;

	public WlanConnectionFlags Flags;
}

public enum NotificationCode
{
	Autoconfig_Enabled = 1,
	Autoconfig_Disabled = 2,
	Background_Scan_Enabled = 3,
	Background_Scan_Disabled = 4,
	Bss_Type_Change = 5,
	Power_Setting_Change = 6,
	Scan_Complete = 7,
	Scan_Fail = 8,
	Connection_Start = 9,
	Connection_Complete = 10,
	Connection_AttemptFail = 11,
	Filter_List_Change = 12,
	Interface_Arrival = 13,
	Interface_Removal = 14,
	Profile_Change = 15,
	Profile_Name_Change = 16,
	Profiles_Exhausted = 17,
	Network_Not_Available = 18,
	Network_Available = 19,
	Disconnecting = 20,
	Disconnected = 21,
	Adhoc_Network_State_Change = 22,
	Profile_Unblocked = 23,
	Screen_Power_Change = 24,
	Profile_Blocked = 25,
	Scan_List_Refresh = 26
}

public enum ConnectionState
{
	Associating = 1,
	Associated = 2,
	Authenticating = 3,
	Connected = 4,
	Roaming_Start = 5,
	Roaming_End = 6,
	Radio_State_Change = 7,
	Signal_Quality_Change = 8,
	Disassociating = 9,
	Disconnected = 10,
	Peer_Join = 11,
	Peer_Leave = 12,
	Adapter_Removal = 13,
	Adapter_Operation_Mode_Change = 14
}

/// <summary>
/// Flag values meant to be combined. For example, Acm | Msm = 0x18, and All sets the low 16 bits,
/// which include every named source.
/// </summary>
[Flags]
public enum NotificationSource
{
	None = 0,
	Security = 0x20,
	Msm = 0x10,
	Acm = 8,
	Ihv = 0x40,
	All = 0xFFFF
}

public struct SecurityAttributes
{
	/// <summary>
	/// Marshals as a 4-byte Win32 BOOL, where any non-zero value reads as true.
	/// </summary>
	[MarshalAs(UnmanagedType.Bool)]
	private readonly bool securityEnabled;

	[MarshalAs(UnmanagedType.Bool)]
	private readonly bool oneXEnabled;

	private readonly Dot11AuthAlgorithm authAlgorithm;

	private readonly Dot11CipherAlgorithm cipherAlgorithm;
}

public struct VersionInfo
{
	public readonly uint Major;

	private readonly uint minor;
}

/// <summary>
/// CharSet.Unicode makes the by-value string field 256 UTF-16 characters inline, 512 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct ProfileInfo
{
	/// <summary>
	/// A fixed inline buffer whose size includes the terminator, so at most 255 characters survive
	/// marshaling.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
	private readonly string profileName;

	private readonly WlanProfileFlags flags;
}

internal struct NotificationRecord
{
	public AccentState Payload;

	public int Length;

	public uint Flags;

	public int ResultCode;
}

internal struct CallbackContext
{
	public CompositionAttribute Handler;

	public IntPtr ContextPointer;

	public int Status;
}

public enum CaptureFormat
{
	None,
	WinFiPacket,
	PCAP,
	PCAPNG
}

/// <summary>
/// Twelve unsigned 64-bit counters in sequence, 96 bytes with no padding.
/// </summary>
public struct PacketCounters
{
	public readonly ulong Counter01;

	public readonly ulong Counter02;

	public readonly ulong Counter03;

	public readonly ulong Counter04;

	public readonly ulong Counter05;

	public readonly ulong Counter06;

	public readonly ulong Counter07;

	public readonly ulong Counter08;

	public readonly ulong Counter09;

	public readonly ulong Counter10;

	public readonly ulong Counter11;

	public readonly ulong Counter12;
}

/// <summary>
/// Eighteen unsigned 64-bit counters in sequence, 144 bytes.
/// </summary>
public struct ExtendedPacketCounters
{
	public readonly ulong Counter01;

	public readonly ulong Counter02;

	public readonly ulong Counter03;

	public readonly ulong Counter04;

	public readonly ulong Counter05;

	public readonly ulong Counter06;

	public readonly ulong Counter07;

	public readonly ulong Counter08;

	public readonly ulong Counter09;

	public readonly ulong Counter10;

	public readonly ulong Counter11;

	public readonly ulong Counter12;

	public readonly ulong Counter13;

	public readonly ulong Counter14;

	public readonly ulong Counter15;

	public readonly ulong Counter16;

	public readonly ulong Counter17;

	public readonly ulong Counter18;
}

/// <summary>
/// Embeds both counter structs inline, so the layout totals 3 × 8 + 2 × 96 + 8 + 144 = 368 bytes.
/// </summary>
public struct TrafficStatistics
{
	public readonly ulong ReceivedBytes;

	public readonly ulong TransmittedBytes;

	public readonly ulong DroppedFrames;

	public readonly PacketCounters ReceiveCounters;

	public readonly PacketCounters TransmitCounters;

	public readonly ulong ErrorCount;

	public readonly ExtendedPacketCounters ExtendedCounters;
}

namespace WinFi.WLAN
{
	/// <summary>
	/// SSIDLength says how many of the 32 inline bytes are meaningful. Bytes past it carry no SSID
	/// data.
	/// </summary>
	public struct Dot11Ssid
	{
		public readonly uint SSIDLength;

		/// <summary>
		/// ByValArray marshals exactly 32 bytes inline, making the struct 36 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public readonly byte[] SSID;
	}

	public enum Dot11PhyType : uint
	{
		Unknown = 0u,
		/// <summary>
		/// Any shares 0 with Unknown, so converting 0 to text may give either name.
		/// </summary>
		Any = 0u,
		Fhss = 1u,
		Dsss = 2u,
		IrBaseband = 3u,
		Ofdm = 4u,
		Hrdsss = 5u,
		Erp = 6u,
		Ht = 7u,
		Vht = 8u,
		Dmg = 9u,
		He = 10u,
		/// <summary>
		/// The reserved range runs from 0x80000000 through 0xFFFFFFFF, which needs the uint base
		/// type.
		/// </summary>
		IhvStart = 2147483648u,
		IhvEnd = uint.MaxValue
	}

	public struct WlanAvailableNetworkListHeader
	{
		public readonly uint numberOfItems;

		/// <summary>
		/// An unnamed second 4-byte word keeps the header at eight bytes, so whatever follows it
		/// starts at the right offset.
		/// </summary>
		private uint _;
	}

	public enum Dot11AuthAlgorithm : uint
	{
		IEEE80211_Open = 1u,
		IEEE80211_SharedKey = 2u,
		WPA = 3u,
		WPA_PSK = 4u,
		WPA_None = 5u,
		RSNA = 6u,
		RSNA_PSK = 7u,
		IHV_Start = 2147483648u,
		IHV_End = uint.MaxValue
	}

	public enum Dot11CipherAlgorithm : uint
	{
		None = 0u,
		WEP40 = 1u,
		TKIP = 2u,
		WRAP = 3u,
		CCMP = 4u,
		WEP104 = 5u,
		/// <summary>
		/// WPA_UseGroup and RSN_UseGroup share 256, so either name can come back for that value.
		/// </summary>
		WPA_UseGroup = 256u,
		RSN_UseGroup = 256u,
		WEP = 257u,
		IHV_Start = 2147483648u,
		IHV_End = uint.MaxValue
	}

	/// <summary>
	/// Values start at 1; Any is 3, numerically the two other values combined.
	/// </summary>
	public enum Dot11BssType
	{
		Infrastructure = 1,
		Independent = 2,
		Any = 3
	}
}
