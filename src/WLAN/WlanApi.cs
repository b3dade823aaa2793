using System;
using System.Runtime.InteropServices;

namespace WinFi.WLAN
{
	public enum WlanInterfaceState
	{
		Not_Ready = 0,
		Connected = 1,
		Ad_Hoc_Network_Formed = 2,
		Disconnecting = 3,
		Disconnected = 4,
		Associating = 5,
		Discovering = 6,
		Authenticating = 7
	}

	public enum WlanIntfOpcode
	{
		Current_Connection = 7
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct WlanInterfaceInfo
	{
		public readonly Guid InterfaceGuid;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public readonly string Description;

		public readonly WlanInterfaceState State;
	}

	public struct WlanInterfaceInfoListHeader
	{
		public readonly uint NumberOfItems;

		private readonly uint index;
	}

	public struct WlanNotificationData
	{
		public readonly NotificationSource Source;

		public readonly int Code;

		public readonly Guid InterfaceGuid;

		private readonly int dataSize;

		private readonly IntPtr data;
	}

	public struct WlanAssociationAttributes
	{
		private readonly Dot11Ssid ssid;

		private readonly Dot11BssType bssType;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public readonly byte[] Bssid;

		private readonly Dot11PhyType phyType;

		private readonly uint phyIndex;

		private readonly uint signalQuality;

		private readonly uint rxRate;

		private readonly uint txRate;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct WlanConnectionAttributes
	{
		public readonly WlanInterfaceState State;

		private readonly WlanConnectionMode connectionMode;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		private readonly string profileName;

		public readonly WlanAssociationAttributes Association;

		private readonly SecurityAttributes security;
	}

	/// <summary>The Native Wi-Fi functions of wlanapi.dll (Windows' WLAN AutoConfig service).</summary>
	internal static class WlanApi
	{
		public const uint ClientVersion = 2;

		public delegate void WlanNotificationCallback(ref WlanNotificationData data, IntPtr context);

		[DllImport("wlanapi.dll")]
		public static extern int WlanOpenHandle(uint clientVersion, IntPtr reserved, out uint negotiatedVersion, out IntPtr clientHandle);

		[DllImport("wlanapi.dll")]
		public static extern int WlanCloseHandle(IntPtr clientHandle, IntPtr reserved);

		[DllImport("wlanapi.dll")]
		public static extern int WlanEnumInterfaces(IntPtr clientHandle, IntPtr reserved, out IntPtr interfaceList);

		[DllImport("wlanapi.dll")]
		public static extern int WlanRegisterNotification(IntPtr clientHandle, NotificationSource source, bool ignoreDuplicate, WlanNotificationCallback callback, IntPtr context, IntPtr reserved, out NotificationSource previousSource);

		[DllImport("wlanapi.dll")]
		public static extern int WlanScan(IntPtr clientHandle, ref Guid interfaceGuid, IntPtr ssid, IntPtr ieData, IntPtr reserved);

		[DllImport("wlanapi.dll")]
		public static extern int WlanGetNetworkBssList(IntPtr clientHandle, ref Guid interfaceGuid, IntPtr ssid, Dot11BssType bssType, bool securityEnabled, IntPtr reserved, out IntPtr bssList);

		[DllImport("wlanapi.dll")]
		public static extern int WlanQueryInterface(IntPtr clientHandle, ref Guid interfaceGuid, WlanIntfOpcode opcode, IntPtr reserved, out int dataSize, out IntPtr data, out int opcodeValueType);

		[DllImport("wlanapi.dll")]
		public static extern void WlanFreeMemory(IntPtr memory);
	}
}
