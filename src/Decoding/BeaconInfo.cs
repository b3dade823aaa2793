/*
 * Builds one display record of a Wi-Fi network from one of three sources: an OS scan entry, a
 * captured packet object, or a PacketDotNet radiotap header and beacon frame pair. Each
 * constructor stores its source and the capability field, then fills in timing, BSSID, signal
 * values, beacon period, channel and frequency. The element bytes are parsed into a Settings
 * object, and ParseInformationElements turns that into PHY type, width, guard interval, rates,
 * streams, security, amendment tokens and an AP name. AssignGeneration, the noise and SNR step,
 * and ComputeIdHash run last because they read values that the parse sets. Most steps catch and
 * log their own exceptions, so a failure leaves later fields at their ResetFields defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using SharpPcap;
using PacketDotNet.Ieee80211;
using WinFi.WLAN;
using WinFi.Shared.PCAP.Elements;
using WinFi.Shared.WiFi.ieee80211.ie;

public sealed partial class BeaconInfo
{
	/// <summary>
	/// The OS scan entry this record was built from. It is null for the packet and PacketDotNet
	/// sources, and every branch in Initialize tests it to choose between entry-derived and
	/// packet-derived values.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private WinFi.WLAN.WinFiBssEntry bssEntry;

	/// <summary>
	/// The capture this record was built from. In the scan-entry path it stays null unless the
	/// activation check returns 2; in that case a synthetic packet is built after Initialize has
	/// run.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private WinFi.Shared.PCAP.Packet packet;

	/// <summary>
	/// Parsed view of the information elements. ParseInformationElements does nothing while this is
	/// null, so it must be set before that call.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private InformationElementParser.Settings settings;

	/// <summary>
	/// Beacon timestamp divided by 1000 in integer arithmetic and read as milliseconds, so the
	/// remainder is dropped: 123456789 becomes 123456 ms.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private TimeSpan elapsedTime;

	/// <summary>
	/// Raw timestamp taken from the scan entry, from the packet's Timespan, or from the beacon
	/// frame's Timestamp field, depending on the constructor.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong beaconDuration;

	/// <summary>
	/// Capture time in 100 ns ticks counted from WinFiApp.UnixEpoch in the scan-entry,
	/// capture-header and PacketDotNet paths. A packet without a capture header uses its Timespan
	/// value as it stands.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong hostTicks;

	/// <summary>
	/// Capability information as bytes. When it is null, construction stops right after it is
	/// stored and every other field keeps its default value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte[] capabilityBytes;

	/// <summary>
	/// Bits of the capability bytes, read by index. Bit 0 chooses between the two information
	/// texts, and bit 4 sets Security when no RSN element is present.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private BitArray flagBits;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string guardInterval;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string amendmentsText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsD;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsE;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsH;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsI;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsK;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsR;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsS;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsV;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility amendmentsW;

	/// <summary>
	/// ieee80211V and ieee80211K start Collapsed from ResetFields. They become Visible only when a
	/// BSS-transition capability or an RM-enabled element is found.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility ieee80211V;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility ieee80211K;

	/// <summary>
	/// Starts Collapsed and is set to Visible only when the ERP element reports Barker preamble
	/// mode.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private System.Windows.Visibility barkerPreamble;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string apName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtimPeriod;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string protectionMode;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string apModel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string ieee80211W;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string minPower;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string maxPower;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string ieee80211R;

	/// <summary>
	/// Chosen from the elements by ParseInformationElements. In the scan-entry path it is then
	/// replaced by the entry's own PHY type before AssignGeneration reads it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Dot11PhyType phyType;

	/// <summary>
	/// Channel that selects the 2.4 GHz branches (14 or lower) over the other bands. It is also
	/// part of the identity hash, so it must be final before ComputeIdHash runs.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int centerChannel;

	/// <summary>
	/// Starts equal to CenterChannel. HT 40 MHz operation moves it four channels above or below,
	/// and the 6 GHz path resets it to the new channel.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int channelOffset;

	/// <summary>
	/// Centre frequency in MHz: the radiotap frequency, the scan entry's kHz value divided by 1000,
	/// the 6 GHz formula, or FrequencyFromChannel when none of those applies.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint centerFrequency;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string type80211String;

	/// <summary>
	/// Stays 0 unless something assigns it. A zero value makes the construction path call
	/// AssignNoise, which estimates it from Width.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int noise;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int snr;

	/// <summary>
	/// A code from 1 to 5, not a MHz value. Width20 gives 1, Width20Or40 gives 2, Width80 gives 3,
	/// Width160 gives 4 and Width80Plus80 gives 5. ResetFields starts it at 1, and both AssignNoise
	/// and the HE rate-map choice depend on it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int width;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool bssLoadPresent;

	/// <summary>
	/// Station count from the BSS load element, or 0 when the element omits it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint stations;

	/// <summary>
	/// ResetFields sets -1 to mean that no BSS load element was seen. Only that element replaces
	/// the value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int channelUtilization;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string gen;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string country;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double beaconPeriod;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private MacAddress bssid;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string informationText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string security;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string groupCipher;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string pairwiseCipher;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string akmSuite;

	/// <summary>
	/// Rates kept in ascending order, because every append is followed by Sort. MaxMCS and MinMCS
	/// rely on this order when they read the list ends.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<double> mcsRates;

	/// <summary>
	/// Filled by CollectSignalValues only in the scan-entry path; in the packet paths it stays
	/// empty.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<double> basicRates;

	/// <summary>
	/// Supported rates followed by extended supported rates, in element order. They are used as MCS
	/// rates only when no HT, VHT or HE rates were produced.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<ieee80211_supported_rate> supportedRates;

	/// <summary>
	/// Never below -100 once set, because every path clamps it. A scan-entry value above 150 is
	/// replaced by an estimate derived from signal strength.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rssi;

	/// <summary>
	/// A percentage capped at 100 when it comes from link quality or from the RSSI formula. A
	/// positive radiotap Signal value is taken as it is.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int signalStrength;

	/// <summary>
	/// Spatial stream count. A count of 0 is raised to 1, so a parsed record never shows zero
	/// streams.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int streams;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string ssid;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IEnumerable<InformationElements.InformationElement> informationElements;

	/// <summary>
	/// Identity hash over BSSID, SSID and channel, set by ComputeIdHash at the end of construction.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int idHash;

	/// <summary>
	/// Lazy cache for BasicRateSet. Null means not yet formatted; an empty string makes the getter
	/// return empty without formatting anything.
	/// </summary>
	private string basicRateText;

	/// <summary>
	/// Fallback returned by MaxMCS, and by MinMCS through minMcs, only when the rate list is null
	/// or empty. Only the internal setters change these values.
	/// </summary>
	private double maxMcs;

	private double minMcs;

	/// <summary>
	/// Builds the record from an OS scan entry. BitConverter turns the entry's capability field
	/// into bytes in machine byte order.
	/// </summary>
	public BeaconInfo(WinFi.WLAN.WinFiBssEntry entry)
	{
		try
		{
			SetBssEntry(entry);
			SetPacket(null);
			// BitConverter.GetBytes returns a new array, so the null test below takes effect only
			// in the packet-based constructor.
			SetCapabilityBytes(BitConverter.GetBytes(GetBssEntry().BaseEntry.capabilityInformation));

			if (GetCapabilityBytes() == null)
			{
				return;
			}

			Initialize();

			// A synthetic packet is built only when the activation check returns 2. It has to come
			// after Initialize because the fake radiotap header reads the RSSI, noise, signal
			// strength and host ticks that Initialize computed.
			if (LicenseActivator.ActivationLevel2() == 2)
			{
				SetPacket(new WinFi.Shared.PCAP.Packet());

				GetPacket().radio_tap_header = new Radio_Tap_Header();

				GetPacket().radio_tap_header.fake_RadioTapHeader(GetBssEntry(), GetRssi(), Noise, GetSignalStrength(), GetHostTicks());

				GetPacket().beacon_frame_header = new Beacon_Frame_Header(GetBssEntry(), 0);
			}
		}
		catch (Exception x)
		{
			// Exceptions are logged and not rethrown, so the caller gets an object that is only
			// partly filled in.
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Builds the record from a packet that has already been captured. The scan entry is set to
	/// null so that Initialize takes the packet branches.
	/// </summary>
	public BeaconInfo(WinFi.Shared.PCAP.Packet packet)
	{
		try
		{
			SetBssEntry(null);
			SetPacket(packet);
			// A packet without capability bytes yields an object with only the packet and null
			// fields set.
			SetCapabilityBytes(GetPacket().CapabilityBytes);

			if (GetCapabilityBytes() == null)
			{
				return;
			}

			// The radiotap header is parsed before Initialize, because Initialize reads its RSSI,
			// Signal and Frequency values.
			if (GetPacket().radio_tap_header != null)
			{
				GetPacket().radio_tap_header.parse();
			}

			Initialize();
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Builds the record from a PacketDotNet radiotap packet and beacon frame. It repeats the
	/// packet branches of Initialize but reads the timestamp, BSSID, capability and interval from
	/// the frame object.
	/// </summary>
	public BeaconInfo(PosixTimeval timeval, RadioPacket radioPacket, BeaconFrame beaconFrame)
	{
		try
		{
			SetBssEntry(null);

			SetPacket(new WinFi.Shared.PCAP.Packet());

			GetPacket().radio_tap_header = new Radio_Tap_Header(radioPacket.HeaderData);

			// The first 36 bytes of the frame go to the header object. Everything after them is
			// kept as packet data and parsed as information elements further down.
			GetPacket().beacon_frame_header = new Beacon_Frame_Header(WlanHelpers.SliceBytes(beaconFrame.HeaderData, 0, 36));

			GetPacket().data = WlanHelpers.SliceBytes(beaconFrame.HeaderData, 36, beaconFrame.HeaderData.Length - 36);

			SetCapabilityBytes(BitConverter.GetBytes(beaconFrame.CapabilityInformation.Field));

			if (GetCapabilityBytes() != null)
			{
				SetFlagBits(WlanHelpers.ToBitArray(GetCapabilityBytes()));

				// The capture time is converted to UTC and then measured from WinFiApp.UnixEpoch,
				// which gives the same tick base as the other constructors.
				DateTime captured = timeval.Date;

				captured = captured.ToUniversalTime();

				SetHostTicks((ulong)captured.Subtract(Spectrum.Views.WinFiApp.UnixEpoch).Ticks);

				SetBeaconDuration(beaconFrame.Timestamp);

				// The frame's Timestamp is divided by 1000 and used as milliseconds; for example,
				// 5000000 becomes 5 seconds.
				SetElapsedTime(TimeSpan.FromMilliseconds(GetBeaconDuration() / 1000UL));

				// Resetting here creates the rate lists and sets the empty strings that
				// ParseInformationElements later appends to and compares against.
				ResetFields();

				BSSID = new MacAddress(beaconFrame.BssId.GetAddressBytes());

				// Bit 0 of the capability field chooses which of the two information texts is
				// shown.
				SetInformationText(GetFlagBits()[0] ? StringTable.aca(1626847527) : StringTable.aca(1626847498));

				if (GetPacket().radio_tap_header != null)
				{
					SetRssi(GetPacket().radio_tap_header.RSSI);

					// Values below -100 are clamped, so -120 becomes -100 while -70 stays -70.
					SetRssi(GetRssi() < -100 ? -100 : GetRssi());
				}
				else
				{
					SetRssi(0);
				}

				if (GetPacket().radio_tap_header != null)
				{
					if (GetPacket().radio_tap_header.Signal > 0)
					{
						SetSignalStrength(GetPacket().radio_tap_header.Signal);
					}
					else
					{
						// With no positive radiotap Signal, strength is estimated as 2 × (RSSI +
						// 100) and capped at 100. RSSI -70 gives 60, and -40 gives 120, which is
						// capped to 100.
						SetSignalStrength(2 * (GetRssi() + 100));

						SetSignalStrength(GetSignalStrength() > 100 ? 100 : GetSignalStrength());
					}
				}
				else
				{
					SetSignalStrength(0);
				}

				// The beacon interval is in 1024 µs time units, so multiplying by 1.024 gives
				// milliseconds: 100 becomes 102.4 ms.
				BeaconPeriod = (beaconFrame.BeaconInterval * 1.024);

				SetInformationElements(InformationElements.ParseElements(GetPacket().data));

				if (GetPacket().radio_tap_header != null)
				{
					// The radiotap frequency is in MHz and is scaled to kHz for
					// ChannelFromFrequency, so 2437 becomes 2437000. Without a radiotap header the
					// channel falls back to 1.
					CenterChannel = (int)WlanHelpers.ChannelFromFrequency(GetPacket().radio_tap_header.Frequency * 1000u);
				}
				else
				{
					CenterChannel = 1;
				}

				// A DS parameter element that carries a current channel overrides the
				// frequency-derived channel. If several such elements are present, the last one
				// wins.
				foreach (InformationElements.InformationElement element in GetInformationElements())
				{
					if (element.ItsNumber == 3)
					{
						var dsParameters = new PhyParameters.ieee80211_ds_parameters(element);

						if (dsParameters.CurrentChannel.HasValue)
						{
							CenterChannel = dsParameters.CurrentChannel.Value;
						}
					}
				}

				// The offset starts at the centre channel; HT operation parsing may move it later.
				SetChannelOffset(CenterChannel);

				// The radiotap frequency is trusted only when the first present-flags word reports
				// a channel field. Otherwise the frequency is computed from the channel.
				if (GetPacket().radio_tap_header != null && GetPacket().radio_tap_header.presentFlags[0].HasChannel())
				{
					SetCenterFrequency(GetPacket().radio_tap_header.Frequency);
				}
				else
				{
					SetCenterFrequency(WlanHelpers.FrequencyFromChannel(CenterChannel));
				}

				// Settings must be set before ParseInformationElements, and CenterChannel must
				// already be final, because the PHY-type choice branches on it.
				SetSettings(InformationElementParser.ParseElements(GetInformationElements()));

				ParseInformationElements();

				// Setting an empty string stores it in the cache, so BasicRateSet returns empty
				// without formatting the basic-rate list.
				BasicRateSet = string.Empty;

				AssignGeneration();

				// Nothing earlier in this constructor assigns Noise, so here it is 0 and
				// AssignNoise supplies the estimate based on Width.
				if (Noise != 0)
				{
					SNR = GetRssi() - Noise;
				}
				else
				{
					AssignNoise();
				}

				// Runs last, because the hash reads the BSSID, the parsed SSID and the channel
				// after any change made by the 6 GHz path.
				ComputeIdHash();
			}
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// A shared log source name passed with every exception this class logs.
	/// </summary>
	private static string logSource = StringTable.aca(1626819064);

	/// <summary>
	/// Fills every derived field from whichever source is set, the scan entry or the packet, in a
	/// fixed order. The order is timing, reset, identity, signal, period, channel, element parse,
	/// PHY type, generation, then noise and hash.
	/// </summary>
	private void Initialize()
	{
		try
		{
			SetFlagBits(WlanHelpers.ToBitArray(GetCapabilityBytes()));

			if (GetBssEntry() != null)
			{
				// hostTimestamp is read as a DateTime binary value. The file-time epoch is added
				// and the Unix epoch subtracted, which leaves 100 ns ticks since the Unix epoch.
				var hostTime = DateTime.FromBinary((long)GetBssEntry().BaseEntry.hostTimestamp);

				var shifted = hostTime.Add(new TimeSpan(Spectrum.Views.WinFiApp.WindowsFileTimeEpoch.Ticks));

				DateTime sinceEpoch = shifted.Subtract(new TimeSpan(Spectrum.Views.WinFiApp.UnixEpoch.Ticks));

				SetHostTicks((ulong)sinceEpoch.Ticks);
			}
			else
			{
				// Capture-header time becomes 100 ns ticks: seconds × 10,000,000 plus microseconds
				// × 10. For example, ts_sec 2 and ts_usec 500 give 20,005,000.
				SetHostTicks(GetPacket().packet_header != null ? (ulong)(GetPacket().packet_header.ts_sec * 10000000L + GetPacket().packet_header.ts_usec * 10L) : GetPacket().Timespan);
			}

			if (GetBssEntry() != null)
			{
				SetBeaconDuration(GetBssEntry().BaseEntry.timestamp);
			}
			else
			{
				SetBeaconDuration(GetPacket().Timespan);
			}

			SetElapsedTime(TimeSpan.FromMilliseconds(GetBeaconDuration() / 1000UL));

			// Must come before anything that fills in rates, SSID, APName or Security, because
			// those start from the defaults set here.
			ResetFields();

			if (GetBssEntry() != null)
			{
				BSSID = new MacAddress(GetBssEntry().BaseEntry.dot11Bssid);

				SetInformationText(WlanHelpers.DescribeBssType(GetBssEntry().BaseEntry.dot11BssType));
			}
			else
			{
				BSSID = GetPacket().PhyMac;

				// Guards the index read, because a null or empty bit array would otherwise throw
				// before the information text is set.
				if (GetFlagBits() != null && GetFlagBits().Length > 0)
				{
					SetInformationText(GetFlagBits()[0] ? StringTable.aca(1626847527) : StringTable.aca(1626847498));
				}
			}

			if (GetBssEntry() != null)
			{
				// Link quality is used as the signal percentage and capped at 100.
				SetSignalStrength((int)GetBssEntry().BaseEntry.linkQuality);

				if (GetSignalStrength() > 100)
				{
					SetSignalStrength(100);
				}

				SetRssi(GetBssEntry().BaseEntry.rssi < -100 ? -100 : GetBssEntry().BaseEntry.rssi);

				// An entry RSSI above 150 is treated as unusable and rebuilt as 0.5 × strength −
				// 100, so strength 60 gives -70.
				if (GetRssi() > 150)
				{
					SetRssi((int)(0.5 * GetSignalStrength() - 100));
				}
			}
			else
			{
				if (GetPacket().radio_tap_header != null)
				{
					SetRssi(GetPacket().radio_tap_header.RSSI);

					SetRssi(GetRssi() < -100 ? -100 : GetRssi());
				}
				else
				{
					SetRssi(0);
				}

				if (GetPacket().radio_tap_header != null)
				{
					if (GetPacket().radio_tap_header.Signal > 0)
					{
						SetSignalStrength(GetPacket().radio_tap_header.Signal);
					}
					else
					{
						SetSignalStrength(2 * (GetRssi() + 100));

						SetSignalStrength(GetSignalStrength() > 100 ? 100 : GetSignalStrength());
					}
				}
				else
				{
					SetSignalStrength(0);
				}
			}

			if (GetBssEntry() != null)
			{
				BeaconPeriod = GetBssEntry().BaseEntry.BeaconPeriod * 1.024;
			}
			else
			{
				BeaconPeriod = GetPacket().BeaconInterval * 1.024;
			}

			if (GetBssEntry() != null)
			{
				// The entry's centre frequency is in kHz. 5180000 gives the channel computed by
				// ChannelFromFrequency, and dividing by 1000 stores 5180 MHz.
				CenterChannel = (int)WlanHelpers.ChannelFromFrequency(GetBssEntry().BaseEntry.chCenterFrequency);
				SetChannelOffset(CenterChannel);
				SetCenterFrequency(GetBssEntry().BaseEntry.chCenterFrequency / 1000u);
				BeaconPeriod = GetBssEntry().BaseEntry.BeaconPeriod * 1.024;
			}

			if (GetBssEntry() != null)
			{
				// The entry's raw element bytes are parsed into elements and then into Settings
				// before the shared element parse runs.
				SetInformationElements(InformationElements.ParseElements(GetBssEntry().IEs));
				SetSettings(InformationElementParser.ParseElements(GetInformationElements()));
				ParseInformationElements();
			}
			else
			{
				SetInformationElements(InformationElements.ParseElements(GetPacket().data));

				if (GetPacket().radio_tap_header != null)
				{
					// Same channel choice as the PacketDotNet constructor: the radiotap MHz value
					// scaled to kHz, or 1 without a header, then overridden by a DS parameter
					// element.
					CenterChannel = (int)WlanHelpers.ChannelFromFrequency(GetPacket().radio_tap_header.Frequency * 1000u);
				}
				else
				{
					CenterChannel = 1;
				}

				foreach (InformationElements.InformationElement element in GetInformationElements())
				{
					if (element.ItsNumber == 3)
					{
						var dsParameters = new PhyParameters.ieee80211_ds_parameters(element);

						if (dsParameters.CurrentChannel.HasValue)
						{
							CenterChannel = dsParameters.CurrentChannel.Value;
						}
					}
				}

				SetChannelOffset(CenterChannel);

				if (GetPacket().radio_tap_header != null && GetPacket().radio_tap_header.presentFlags[0].HasChannel())
				{
					SetCenterFrequency(GetPacket().radio_tap_header.Frequency);
				}
				else
				{
					SetCenterFrequency(WlanHelpers.FrequencyFromChannel(CenterChannel));
				}

				SetSettings(InformationElementParser.ParseElements(GetInformationElements()));

				ParseInformationElements();
			}

			if (GetBssEntry() != null)
			{
				// The PHY type reported by the scan entry replaces the one derived from the
				// elements. Width and rates are already computed by this point, so the replacement
				// affects only AssignGeneration.
				SetPhyType(GetBssEntry().BaseEntry.dot11BssPhyType);

				// Fills the basic-rate list from the entry's rate set. BasicRateSet then formats
				// it lazily, because its cache is still null in this path.
				WlanHelpers.CollectSignalValues(GetBssEntry().BaseEntry.wlanRateSet.Rates, GetBasicRates());
			}
			else
			{
				BasicRateSet = string.Empty;
			}

			AssignGeneration();

			// A nonzero Noise is kept as it is and SNR is computed from it. Otherwise AssignNoise
			// derives both values.
			if (Noise != 0)
			{
				SNR = GetRssi() - Noise;
			}
			else
			{
				AssignNoise();
			}

			ComputeIdHash();
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Sets display defaults and creates new rate lists, so appends made by
	/// ParseInformationElements always start from empty lists. Values not listed here, such as
	/// Country, Noise and the power strings, keep their earlier values.
	/// </summary>
	private void ResetFields()
	{
		try
		{
			SetSsid(string.Empty);

			APName = string.Empty;

			APModel = string.Empty;

			// The guard interval starts as the same string that the short-GI branches later
			// assign.
			GuardInterval = StringTable.aca(1626819015);

			Width = 1;

			Streams = 1;

			Amendments = string.Empty;

			ieee80211_w = string.Empty;

			ieee80211_k = System.Windows.Visibility.Collapsed;

			ieee80211_r = string.Empty;

			ieee80211_v = System.Windows.Visibility.Collapsed;

			BarkerPreamble = System.Windows.Visibility.Collapsed;

			// Security keeps this default unless an RSN element or capability bit 4 replaces it.
			Security = StringTable.aca(1626819420);

			GroupCipher = string.Empty;

			PairwiseCipher = string.Empty;

			AKMSuite = string.Empty;

			DtimPeriod = string.Empty;

			ProtectionMode = string.Empty;

			// -1 marks that no BSS load element was seen.
			ChannelUtilization = -1;

			SetMcsRates(new List<double>());

			SetBasicRates(new List<double>());

			SetSupportedRates(new List<ieee80211_supported_rate>());
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// The hash input concatenates the BSSID text, the SSID and the channel number with no
	/// separator. Records that agree on all three values get the same hash.
	/// </summary>
	private void ComputeIdHash()
	{
		try
		{
			SetIdHash(StableHash(BSSID.ToString() + GetSsid() + CenterChannel.ToString()));
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Derives PHY type, channel width, guard interval, rates, streams, amendment tokens, security
	/// and AP name from Settings. Rates and tokens are collected in lists and then turned into
	/// display fields by ApplyAmendments.
	/// </summary>
	private void ParseInformationElements()
	{
		try
		{
			if (GetSettings() != null)
			{
				if (GetSettings().ieee80211_ssid != null)
				{
					SetSsid(GetSettings().ieee80211_ssid.SSID);
				}

				// A missing SSID becomes an empty string, so the Replace on the next line cannot
				// throw.
				SetSsid(string.IsNullOrEmpty(GetSsid()) ? string.Empty : GetSsid());
				SetSsid(GetSsid().Replace(StringTable.aca(1626851816), string.Empty));

				// The PHY type is chosen in priority order. On channel 14 or lower the order is
				// HE, HT, ERP when extended rates are present, then HR/DSSS; otherwise it is HE,
				// VHT, HT, then OFDM. For example, channel 36 with VHT but no HE capabilities
				// gives Vht.
				if (CenterChannel <= 14)
				{
					if (GetSettings().ieee80211_he_capabilities != null)
					{
						SetPhyType(Dot11PhyType.He);
					}
					else if (GetSettings().ieee80211_ht_capabilities == null)
					{
						if (GetSettings().ieee80211_extended_supported_rates == null)
						{
							SetPhyType(Dot11PhyType.Hrdsss);
						}
						else
						{
							SetPhyType(Dot11PhyType.Erp);
						}
					}
					else
					{
						SetPhyType(Dot11PhyType.Ht);
					}
				}
				else
				{
					if (GetSettings().ieee80211_he_capabilities != null)
					{
						SetPhyType(Dot11PhyType.He);
					}
					else if (GetSettings().ieee80211_vht_capabilities != null)
					{
						SetPhyType(Dot11PhyType.Vht);
					}
					else if (GetSettings().ieee80211_ht_capabilities != null)
					{
						SetPhyType(Dot11PhyType.Ht);
					}
					else
					{
						SetPhyType(Dot11PhyType.Ofdm);
					}
				}

				// Supported rates are added first and extended supported rates after them. The
				// combined list is the fallback rate source further down.
				if (GetSettings().ieee80211_supported_rates != null)
				{
					if (GetSettings().ieee80211_supported_rates.rates != null)
					{
						foreach (var supportedRate in GetSettings().ieee80211_supported_rates.rates)
						{
							GetSupportedRates().Add(supportedRate);
						}
					}
				}

				if (GetSettings().ieee80211_extended_supported_rates != null)
				{
					if (GetSettings().ieee80211_extended_supported_rates.rates != null)
					{
						foreach (var supportedRate in GetSettings().ieee80211_extended_supported_rates.rates)
						{
							GetSupportedRates().Add(supportedRate);
						}
					}
				}

				// Collects amendment tokens. Duplicates do no harm, because ApplyAmendments tests
				// only whether each token is present.
				List<string> amendments = new List<string>();

				// For HT, a 40 MHz width needs both the capability and an HT operation element
				// whose secondary offset is not None; otherwise the width stays at 1.
				if (GetPhyType() == Dot11PhyType.Ht)
				{
					if (GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ChannelWidth() == HtCapabilityTypes.SecondaryChannelOffset.None)
					{
						Width = 1;
					}
					else
					{
						if (GetSettings().ieee80211_ht_opearation != null)
						{
							if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.SecondaryChannelOffset() != HtOperationTypes.SecondaryOffsetType.None)
							{
								Width = 2;

								// The secondary channel sits four channels away: primary 6 with
								// Above gives offset 10, and with Below gives 2.
								if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.SecondaryChannelOffset() == HtOperationTypes.SecondaryOffsetType.Above)
								{
									SetChannelOffset(CenterChannel + 4);
								}
								else if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.SecondaryChannelOffset() == HtOperationTypes.SecondaryOffsetType.Below)
								{
									SetChannelOffset(CenterChannel - 4);
								}
							}
							else
							{
								Width = 1;
							}
						}
						else
						{
							Width = 1;
						}
					}

					// The short-GI bit for the active width chooses between the two guard-interval
					// strings.
					if (Width == 1)
					{
						GuardInterval = GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor20Mhz() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}
					else if (Width == 2)
					{
						GuardInterval = GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor40Mhz() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}

					// The MCS rates are computed from the receive bitmask, both short-GI flags and
					// the width, then stored back on the Settings object.
					GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set.McsRates = ChannelRates.GetChannelRates(GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set.RxMcsBitmask(), GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor20Mhz(), GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor40Mhz(), Width);

					if (GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set != null)
					{
						if (GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set.McsRates != null)
						{
							// The filter delegate is created on first use and cached in a static
							// field, so every later record reuses the same instance.
							GetMcsRates().AddRange(GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set.McsRates.Where(FilterCache.HtMcsFilter ?? (FilterCache.HtMcsFilter = new Func<double, bool>(FilterCache.Instance.AcceptHtRate))));
						}
					}

					// Sorting keeps the list ascending, which MaxMCS and MinMCS depend on.
					GetMcsRates().Sort();

					Streams = GetSettings().ieee80211_ht_capabilities.ieee80211_ht_mcs_set.Streams.Value;

					if (Streams == 0)
					{
						Streams = 1;
					}
				}

				// For VHT, the HT operation element's STA width decides 20 MHz; otherwise the VHT
				// operation channel-width field chooses among codes 2 to 5.
				if (GetPhyType() == Dot11PhyType.Vht)
				{
					if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.StaChannelWidth() == HtOperationTypes.ChannelWidthType.Width20)
					{
						Width = 1;
					}
					else
					{
						if (GetSettings().ieee80211_vht_opearation != null)
						{
							if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth() == VhtOperationElements.VhtChannelWidth.Width20Or40)
							{
								Width = 2;
							}
							else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width80)
							{
								// When the width is 80, the segment values refine it: segment 1
								// equal to 0 gives 3, a difference of ±8 gives 4, and a difference
								// of 16 or more gives 5. For example, segments 42 and 50 give 4.
								// Any other difference leaves Width unchanged.
								if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() == 0)
								{
									Width = 3;
								}
								else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() > 0 && GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() - GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment0() is 8 or -8)
								{
									Width = 4;
								}
								else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() > 0 && GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() - GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment0() is >= 16 or <= -16)
								{
									Width = 5;
								}
							}
							else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width160)
							{
								Width = 4;
							}
							else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width80Plus80)
							{
								Width = 5;
							}
						}
					}

					// Codes 1 and 2 use the HT short-GI bits, code 3 uses the VHT 80 MHz bit, and
					// codes 4 and 5 both use the VHT 160 MHz bit.
					if (Width == 1)
					{
						GuardInterval = GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor20Mhz() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}
					else if (Width == 2)
					{
						GuardInterval = GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor40Mhz() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}
					else if (Width == 3)
					{
						GuardInterval = GetSettings().ieee80211_vht_capabilities.ieee80211_vht_capabilities_info_field.ShortGi80() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}
					else if (Width == 4)
					{
						GuardInterval = GetSettings().ieee80211_vht_capabilities.ieee80211_vht_capabilities_info_field.ShortGi160() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}
					else if (Width == 5)
					{
						GuardInterval = GetSettings().ieee80211_vht_capabilities.ieee80211_vht_capabilities_info_field.ShortGi160() ? StringTable.aca(1626819015) : StringTable.aca(1626817063);
					}

					// VHT rates are rebuilt only when HT capabilities are present, because the
					// rate table also reads the HT short-GI flags.
					if (GetSettings().ieee80211_ht_capabilities != null)
					{
						GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set.McsRates = RateTable.BuildRates(GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set.GetRxMcsMap(), GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor20Mhz(), GetSettings().ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.ShortGiFor40Mhz(), GetSettings().ieee80211_vht_capabilities.ieee80211_vht_capabilities_info_field.ShortGi80(), GetSettings().ieee80211_vht_capabilities.ieee80211_vht_capabilities_info_field.ShortGi160(), Width);
					}

					if (GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set != null)
					{
						if (GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set.McsRates != null)
						{
							GetMcsRates().AddRange(GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set.McsRates.Where(FilterCache.VhtMcsFilter ?? (FilterCache.VhtMcsFilter = new Func<double, bool>(FilterCache.Instance.AcceptVhtRate))));
						}
					}

					GetMcsRates().Sort();

					// A stream count of 0 from the VHT set is raised to 1, as in the HT branch.
					Streams = GetSettings().ieee80211_vht_capabilities.ieee80211_vht_mcss_nss_set.Streams.Value;

					if (Streams == 0)
					{
						Streams = 1;
					}
				}

				// For HE, 6 GHz operation information takes priority and also resets frequency,
				// channel and offset. Without it, the width comes from HT or VHT operation and,
				// failing those, from the HE capability width set.
				if (GetPhyType() == Dot11PhyType.He)
				{
					if (GetSettings().ieee80211_he_opearation?.ieee80211_he_operation_parameters?.HasSixGhzOperationInformation() == true)
					{
						// The frequency is 5 × primary channel + 5950 MHz, so primary channel 37
						// gives 6135 MHz.
						SetCenterFrequency((uint)(GetSettings().ieee80211_he_opearation.six_ghz_operation_information.PrimaryChannel() * 5 + 5950));

						CenterChannel = (int)WlanHelpers.ChannelFromFrequency(GetCenterFrequency() * 1000u);

						SetChannelOffset(CenterChannel);

						// Control width values 0 to 3 map to codes 1 to 4. Any other value leaves
						// Width at its previous value.
						if (GetSettings().ieee80211_he_opearation.six_ghz_operation_information.Control().ChannelWidth() == 0)
						{
							Width = 1;
						}
						else if (GetSettings().ieee80211_he_opearation.six_ghz_operation_information.Control().ChannelWidth() == 1)
						{
							Width = 2;
						}
						else if (GetSettings().ieee80211_he_opearation.six_ghz_operation_information.Control().ChannelWidth() == 2)
						{
							Width = 3;
						}
						else if (GetSettings().ieee80211_he_opearation.six_ghz_operation_information.Control().ChannelWidth() == 3)
						{
							Width = 4;
						}
					}
					else
					{
						// Because of the null-conditional chain, a missing HT operation element
						// compares unequal to Width20 and falls through to the VHT and capability
						// checks.
						if (GetSettings().ieee80211_ht_opearation?.ieee80211_ht_opearation_information?.StaChannelWidth() == HtOperationTypes.ChannelWidthType.Width20)
						{
							Width = 1;
						}
						else
						{
							if (GetSettings().ieee80211_vht_opearation != null)
							{
								if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth() == VhtOperationElements.VhtChannelWidth.Width20Or40)
								{
									Width = 2;
								}
								else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width80)
								{
									if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() == 0)
									{
										Width = 3;
									}
									else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() > 0 && GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() - GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment0() is 8 or -8)
									{
										Width = 4;
									}
									else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() > 0 && GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment1() - GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.CenterFrequencySegment0() is >= 16 or <= -16)
									{
										Width = 5;
									}
								}
								else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width160)
								{
									Width = 4;
								}
								else if (GetSettings().ieee80211_vht_opearation.ieee80211_vht_opearation_information.ChannelWidth().Value == VhtOperationElements.VhtChannelWidth.Width80Plus80)
								{
									Width = 5;
								}
							}
							else
							{
								// Without operation elements, the width comes from the capability
								// width set. On 2.4 GHz a 40 MHz flag gives 2; otherwise the 160,
								// 80+80 and 80 MHz flags are checked in that order.
								if (CenterChannel <= 14)
								{
									if (GetSettings().ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width40In24Ghz())
									{
										Width = 2;
									}
									else
									{
										Width = 1;
									}
								}
								else
								{
									if (GetSettings().ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160In5Ghz())
									{
										Width = 4;
									}
									else if (GetSettings().ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160And80Plus80In5Ghz())
									{
										Width = 5;
									}
									else if (GetSettings().ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width40And80In5Ghz())
									{
										Width = 3;
									}
									else
									{
										Width = 1;
									}
								}
							}
						}
					}

					// HE always uses this one guard-interval string, whatever the width.
					GuardInterval = StringTable.aca(1626817063);

					MediaTypes.MediaReader mcsSet = null;

					// The receive MCS map is chosen by width: codes up to 3 use the 80 MHz map,
					// code 4 uses the 160 MHz map, and code 5 uses the 80+80 map. A missing map
					// leaves mcsSet null and adds no HE rates.
					if (Width <= 3)
					{
						if (GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap80() != null)
						{
							mcsSet = GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap80();
						}
					}
					else if (Width == 4)
					{
						if (GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap160() != null)
						{
							mcsSet = GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap160();
						}
					}
					else
					{
						if (GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap80p80() != null)
						{
							mcsSet = GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set.RxMcsMap80p80();
						}
					}

					if (mcsSet != null)
					{
						mcsSet.Samples = RateTables.CollectRates(mcsSet, GuardInterval, Width, GetSettings().ieee80211_he_capabilities.ieee80211_he_capabilities_mac_capabilities_information.OfdmaRaSupport());
					}

					if (mcsSet != null)
					{
						if (mcsSet.Samples != null)
						{
							GetMcsRates().AddRange(mcsSet.Samples.Where(FilterCache.HeMcsFilter ?? (FilterCache.HeMcsFilter = new Func<double, bool>(FilterCache.Instance.AcceptHeRate))));
						}
					}

					GetMcsRates().Sort();

					// Streams are updated only when a map was found; otherwise they keep the
					// earlier value, which is at least 1.
					if (mcsSet != null)
					{
						Streams = mcsSet.Streams.Value;
					}

					if (Streams == 0)
					{
						Streams = 1;
					}
				}

				// Element ID 32 adds its token once, however many such elements appear.
				foreach (var element in GetInformationElements())
				{
					if (element.ItsNumber == 32)
					{
						amendments.Add(StringTable.aca(1626819026));
						break;
					}
				}

				// Element ID 113 adds its token once.
				foreach (var element in GetInformationElements())
				{
					if (element.ItsNumber == 113)
					{
						amendments.Add(StringTable.aca(1626818602));
						break;
					}
				}

				// On 2.4 GHz, HE capabilities add the token, and an HT-only network adds it only
				// when a vendor-specific element matches the checks below.
				if (CenterChannel <= 14)
				{
					if (GetSettings().ieee80211_he_capabilities != null)
					{
						amendments.Add(StringTable.aca(1626818594));
					}
					else if (GetSettings().ieee80211_ht_capabilities != null)
					{
						try
						{
							foreach (var element in GetInformationElements())
							{
								if (element.ItsNumber == 221)
								{
									if (element.ItsData != null)
									{
										// A vendor-specific element needs at least six data bytes:
										// three OUI bytes followed by type, subtype and version,
										// which must be 2, 1 and 1.
										if (element.ItsData.Length >= 6)
										{
											MacAddress oui = new MacAddress(WlanHelpers.SliceBytes(element.ItsData, 0, 3));

											if (oui.ToString() == StringTable.aca(1626818618))
											{
												var vendorType = element.ItsData[3];
												var vendorSubtype = element.ItsData[4];
												var vendorVersion = element.ItsData[5];

												if (vendorType == 2 && vendorSubtype == 1 && vendorVersion == 1)
												{
													amendments.Add(StringTable.aca(1626818594));
													break;
												}
											}
										}
									}
								}
							}
						}
						catch
						{
						}
					}
				}
				else
				{
					// Outside 2.4 GHz, HE or VHT capabilities add the token directly, and HT-only
					// networks use the same vendor-element check.
					if (GetSettings().ieee80211_he_capabilities != null)
					{
						amendments.Add(StringTable.aca(1626818594));
					}
					else if (GetSettings().ieee80211_vht_capabilities != null)
					{
						amendments.Add(StringTable.aca(1626818594));
					}
					else if (GetSettings().ieee80211_ht_capabilities != null)
					{
						try
						{
							foreach (var element in GetInformationElements())
							{
								if (element.ItsNumber == 221)
								{
									if (element.ItsData != null)
									{
										if (element.ItsData.Length >= 6)
										{
											MacAddress oui = new MacAddress(WlanHelpers.SliceBytes(element.ItsData, 0, 3));

											if (oui.ToString() == StringTable.aca(1626818618))
											{
												var vendorType = element.ItsData[3];
												var vendorSubtype = element.ItsData[4];
												var vendorVersion = element.ItsData[5];

												if (vendorType == 2 && vendorSubtype == 1 && vendorVersion == 1)
												{
													amendments.Add(StringTable.aca(1626818594));
													break;
												}
											}
										}
									}
								}
							}
						}
						catch
						{
						}
					}
				}

				// RM Enabled Capabilities IE
				if (GetSettings().ieee80211_rm_enabled_capabilities != null)
				{
					amendments.Add(StringTable.aca(1626818571));
					ieee80211_k = System.Windows.Visibility.Visible;
				}

				// FT mobility domain IE
				if (GetSettings().ieee80211_mobility_domain != null)
				{
					amendments.Add(StringTable.aca(1626818563));
					// The FT capability flag chooses which of the two strings describes the
					// fast-transition mode.
					ieee80211_r = GetSettings().ieee80211_mobility_domain.ieee80211_ft_capability_and_policy.FtOverDs() ? StringTable.aca(1626818581) : StringTable.aca(1626818587);
				}

				// Extended Capabilities IE
				if (GetSettings().ieee80211_extended_capabilities != null)
				{
					// Compared with true, so a null BSSTransition value counts as unsupported.
					if (GetSettings().ieee80211_extended_capabilities.BSSTransition == true)
					{
						amendments.Add(StringTable.aca(1626818668));
						ieee80211_v = System.Windows.Visibility.Visible;
					}
				}

				// RSN IE
				if (GetSettings().ieee80211_rsne != null)
				{
					if (GetSettings().ieee80211_rsne.RSNCapabilities != null)
					{
						// MFP capable adds the token in both cases, and the required bit chooses
						// between the two strings. When neither bit is set, the value stays empty
						// and no token is added.
						if (GetSettings().ieee80211_rsne.RSNCapabilities.MfpCapable() && GetSettings().ieee80211_rsne.RSNCapabilities.MfpRequired())
						{
							amendments.Add(StringTable.aca(1626818660));
							ieee80211_w = StringTable.aca(1626818248);
						}
						else if (GetSettings().ieee80211_rsne.RSNCapabilities.MfpCapable() && !GetSettings().ieee80211_rsne.RSNCapabilities.MfpRequired())
						{
							amendments.Add(StringTable.aca(1626818660));
							ieee80211_w = StringTable.aca(1626818684);
						}
						else if (!GetSettings().ieee80211_rsne.RSNCapabilities.MfpCapable() && !GetSettings().ieee80211_rsne.RSNCapabilities.MfpRequired())
						{
							ieee80211_w = string.Empty;
						}
					}
				}

				if (GetSettings().ieee80211_erp_information != null)
				{
					if (GetSettings().ieee80211_erp_information.ieee80211_erp_parameters != null)
					{
						// Only the Barker preamble bit is read; the other ERP parameters are
						// ignored.
						if (GetSettings().ieee80211_erp_information.ieee80211_erp_parameters.BarkerPreambleMode())
						{
							BarkerPreamble = System.Windows.Visibility.Visible;
						}
					}
				}

				// DTIM
				if (GetSettings().ieee80211_tim != null)
				{
					if (GetSettings().ieee80211_tim.DTIMPeriod.HasValue)
					{
						DtimPeriod = GetSettings().ieee80211_tim.DTIMPeriod.ToString();
					}
				}

				// ProtectionMode
				if (GetSettings().ieee80211_ht_opearation != null)
				{
					if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information != null)
					{
						// Four protection values have strings. Any other value leaves
						// ProtectionMode empty, as ResetFields set it.
						if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.HtProtection().HasValue)
						{
							if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.HtProtection() == HtOperationTypes.ProtectionType.None)
							{
								ProtectionMode = StringTable.aca(1626846286);
							}
							else if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.HtProtection() == HtOperationTypes.ProtectionType.NonMember)
							{
								ProtectionMode = StringTable.aca(1626818637);
							}
							else if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.HtProtection() == HtOperationTypes.ProtectionType.TwentyMhz)
							{
								ProtectionMode = StringTable.aca(1626818655);
							}
							else if (GetSettings().ieee80211_ht_opearation.ieee80211_ht_opearation_information.HtProtection() == HtOperationTypes.ProtectionType.NonHtMixed)
							{
								ProtectionMode = StringTable.aca(1626818730);
							}
						}
					}
				}

				if (GetSettings().ieee80211_country != null)
				{
					amendments.Add(StringTable.aca(1626818750));
					// The country string is trimmed, and a string is removed from it before
					// display.
					Country = GetSettings().ieee80211_country.CountryString.Trim().Replace(StringTable.aca(1626851816), string.Empty);
				}

				if (GetSettings().ieee80211_bssload != null)
				{
					// Any BSS load element sets the token that the PHY checks may also set, so the
					// token is added only if it is not already present.
					Stations = !GetSettings().ieee80211_bssload.StationCount.HasValue ? 0 : GetSettings().ieee80211_bssload.StationCount.Value;

					// Read with .Value, so a missing utilization value throws and the outer
					// handler logs it.
					ChannelUtilization = (int)GetSettings().ieee80211_bssload.ChannelUtilization.Value;

					SetBssLoadPresent(true);

					bool found = false;

					foreach (string amendment in amendments)
					{
						if (amendment == StringTable.aca(1626818594))
						{
							found = true;
						}
					}

					if (!found)
					{
						amendments.Add(StringTable.aca(1626818594));
					}
				}

				if (GetSettings().ieee80211_power_capability != null)
				{
					if (GetSettings().ieee80211_power_capability.MaximumTransmitPowerCapability.HasValue)
					{
						// The power values are displayed as the number followed by a unit suffix.
						// A missing value leaves the previous string in place.
						MaxPower = GetSettings().ieee80211_power_capability.MaximumTransmitPowerCapability.ToString() + StringTable.aca(1626818742);
					}

					if (GetSettings().ieee80211_power_capability.MinimumTransmitPowerCapability.HasValue)
					{
						MinPower = GetSettings().ieee80211_power_capability.MinimumTransmitPowerCapability.ToString() + StringTable.aca(1626818742);
					}
				}

				// When no HT, VHT or HE rates were produced, the supported rates are divided by
				// 1000 and used instead: 54000 becomes 54.
				if (GetMcsRates().Count == 0)
				{
					foreach (ieee80211_supported_rate supportedRate in GetSupportedRates())
					{
						GetMcsRates().Add(supportedRate.rate / 1000.0);
					}

					GetMcsRates().Sort();
				}

				if (GetSettings().ieee80211_rsne != null)
				{
					amendments.Add(StringTable.aca(1626818691));

					if (GetSettings().ieee80211_rsne.GroupDataCipherSuite != null)
					{
						// The group cipher always produces a value. Pairwise and AKM describe only
						// the first entry of each list, and each falls back to a placeholder
						// string if its lookup throws.
						string group = WlanHelpers.DescribeStatusCode(GetSettings().ieee80211_rsne.GroupDataCipherSuite.SuiteType());
						string pairwise = string.Empty;
						string akm = string.Empty;

						try
						{
							if (GetSettings().ieee80211_rsne?.PairwiseCipherSuiteList?.List != null)
							{
								if (GetSettings().ieee80211_rsne.PairwiseCipherSuiteList.List.Count() > 0)
								{
									try
									{
										pairwise = WlanHelpers.DescribeStatusCode(GetSettings().ieee80211_rsne.PairwiseCipherSuiteList.List[0].SuiteType());
									}
									catch (Exception)
									{
										pairwise = StringTable.aca(1626846327);
									}
								}
							}

							if (GetSettings().ieee80211_rsne?.AKMSuiteList?.List != null)
							{
								if (GetSettings().ieee80211_rsne.AKMSuiteList.List.Count() > 0)
								{
									try
									{
										akm = WlanHelpers.DescribeReasonCode(GetSettings().ieee80211_rsne.AKMSuiteList.List[0].SuiteType());
									}
									catch (Exception)
									{
										akm = StringTable.aca(1626846327);
									}
								}
							}
						}
						catch (Exception x)
						{
							Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
						}

						GroupCipher = group;
						PairwiseCipher = pairwise;
						AKMSuite = akm;

						// With no pairwise or AKM text, Security comes from the group cipher name.
						// Otherwise it comes from the pairwise cipher and AKM pair.
						if (PairwiseCipher == string.Empty && AKMSuite == string.Empty)
						{
							Security = WlanHelpers.NormalizeAuthName(group);
						}
						else
						{
							Security = WlanHelpers.DescribeAuthCipherPair(PairwiseCipher, AKMSuite);
						}
					}
				}
				else
				{
					try
					{
						if (GetFlagBits() != null && GetFlagBits().Length > 0)
						{
							// Without an RSN element, capability bit 4 alone decides whether
							// Security changes from its default.
							if (GetFlagBits()[4])
							{
								Security = StringTable.aca(1626847911);
							}
						}
					}
					catch (Exception x)
					{
						Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
					}
				}

				try
				{
					// Each element is examined only while APName is still empty, so the first
					// element that yields a name wins.
					foreach (var element in GetInformationElements())
					{
						if (APName == string.Empty)
						{
							if (element.ItsNumber == 221)
							{
								if (element.ItsLength > 3)
								{
									// BitConverter.ToString formats the three OUI bytes as
									// uppercase hex pairs separated by hyphens, so the compared
									// strings must use that form.
									var oui = BitConverter.ToString(WlanHelpers.SliceBytes(element.ItsData, 0, 3));

									if (oui == StringTable.aca(1626818715))
									{
										try
										{
											var vendorType = element.ItsData[3];
											var vendorSubtype = element.ItsData[4];

											// For this OUI, type 1 with subtype 3 takes the name
											// from data offset 6 to the end of the element, and
											// only when the length exceeds 7.
											if (vendorType == 1 && vendorSubtype == 3 && element.ItsLength > 7)
											{
												APName = Encoding.UTF8.GetString(element.ItsData, 6, element.ItsLength - 6);
											}
										}
										catch (Exception x)
										{
											Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
										}
									}
									else if (oui == StringTable.aca(1626818792))
									{
										if (element.ItsLength > 12)
										{
											try
											{
												var vendorType = element.ItsData[3];
												// For this OUI, the name length is stored in byte 11
												// and the name starts at offset 12.
												var nameLength = element.ItsData[11];

												if (vendorType == 1 && nameLength > 0)
												{
													if (element.ItsLength >= 11 + nameLength)
													{
														APName = Encoding.UTF8.GetString(element.ItsData, 12, nameLength);
													}
												}
											}
											catch (Exception x)
											{
												Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
											}
										}
									}
									else if (oui == StringTable.aca(1626818809))
									{
										if (element.ItsLength >= 4)
										{
											try
											{
												var vendorType = element.ItsData[3];
											}
											catch (Exception x)
											{
												Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
											}
										}
									}
									else if (oui == StringTable.aca(1626818806))
									{
										if (element.ItsLength >= 4)
										{
											try
											{
												var vendorType = element.ItsData[3];

												// Type 33 takes the name from offset 7 to the end,
												// and the Replace strips a string from it.
												if (vendorType == 33)
												{
													if (element.ItsLength >= 8)
													{
														APName = Encoding.UTF8.GetString(element.ItsData, 7, element.ItsLength - 7);
														APName = APName.Replace(StringTable.aca(1626851816), string.Empty);
													}
												}
											}
											catch (Exception x)
											{
												Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
											}
										}
									}
									else if (oui == StringTable.aca(1626818759))
									{
										if (element.ItsLength >= 4)
										{
											try
											{
												var vendorType = element.ItsData[3];

												// Type 4 takes the name from offset 5 to the end.
												if (vendorType == 4)
												{
													if (element.ItsLength >= 5)
													{
														APName = Encoding.UTF8.GetString(element.ItsData, 5, element.ItsLength - 5);
														APName = APName.Replace(StringTable.aca(1626851816), string.Empty);
													}
												}
											}
											catch (Exception x)
											{
												Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
											}
										}
									}
									else if (oui == StringTable.aca(1626818772))
									{
										if (element.ItsLength >= 4)
										{
											try
											{
												var vendorType = element.ItsData[3];

												// Type 1 takes the name from offset 4 to the end.
												if (vendorType == 1)
												{
													if (element.ItsLength >= 4)
													{
														APName = Encoding.UTF8.GetString(element.ItsData, 4, element.ItsLength - 4);
														APName = APName.Replace(StringTable.aca(1626851816), string.Empty);
													}
												}
											}
											catch (Exception x)
											{
												Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
											}
										}
									}
								}
							}
							else if (element.ItsNumber == 133)
							{
								// Element 133 carries the name at offset 10 and reads at most 15
								// bytes. A length of 20 gives 10 bytes, while a length of 30 is
								// capped at 15.
								if (element.ItsLength > 10)
								{
									int nameLength = 15;

									if (element.ItsLength < 10 + 15)
									{
										nameLength = element.ItsLength - 10;
									}

									APName = Encoding.UTF8.GetString(element.ItsData, 10, nameLength);
									APName = APName.Replace(StringTable.aca(1626851816), string.Empty);
								}
							}
						}
					}

					// When no element named the AP, the name is taken from the app-wide dictionary
					// keyed by BSSID text, if an earlier record stored one.
					if (APName == string.Empty)
					{
						try
						{
							if (Spectrum.Views.WinFiApp.GetLocalStrings().ContainsKey(BSSID.ToString()))
							{
								APName = Spectrum.Views.WinFiApp.GetLocalStrings()[BSSID.ToString()];
							}
						}
						catch (Exception x)
						{
							Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
						}
					}
					else
					{
						try
						{
							// A name found here is stored under the BSSID, so later beacons from
							// the same BSSID without a naming element still show it.
							if (Spectrum.Views.WinFiApp.GetLocalStrings().ContainsKey(BSSID.ToString()))
							{
								Spectrum.Views.WinFiApp.GetLocalStrings()[BSSID.ToString()] = APName;
							}
							else
							{
								Spectrum.Views.WinFiApp.GetLocalStrings().Add(BSSID.ToString(), APName);
							}
						}
						catch (Exception x)
						{
							Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
						}
					}
				}
				catch
				{
				}

				// Runs even when the name lookup fails, because the surrounding catch block
				// swallows those exceptions.
				ApplyAmendments(amendments);
			}
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Turns the token list into the Amendments text and the per-letter visibility flags. The text
	/// fragments are appended in this fixed order, whatever order the tokens were found in.
	/// </summary>
	private void ApplyAmendments(List<string> list)
	{
		try
		{
			if (list.Contains(StringTable.aca(1626818750)))
			{
				// Amendments is not cleared here. It relies on ResetFields having set it to empty,
				// so a second call would append the fragments again.
				Amendments += StringTable.aca(1626820389);
			}

			if (list.Contains(StringTable.aca(1626818594)))
			{
				Amendments += StringTable.aca(1626820415);
			}

			if (list.Contains(StringTable.aca(1626819026)))
			{
				Amendments += StringTable.aca(1626820406);
			}

			if (list.Contains(StringTable.aca(1626818691)))
			{
				Amendments += StringTable.aca(1626820353);
			}

			if (list.Contains(StringTable.aca(1626818571)))
			{
				Amendments += StringTable.aca(1626820376);
			}

			if (list.Contains(StringTable.aca(1626818563)))
			{
				Amendments += StringTable.aca(1626820371);
			}

			if (list.Contains(StringTable.aca(1626818602)))
			{
				Amendments += StringTable.aca(1626820458);
			}

			if (list.Contains(StringTable.aca(1626818668)))
			{
				Amendments += StringTable.aca(1626820453);
			}

			if (list.Contains(StringTable.aca(1626818660)))
			{
				Amendments += StringTable.aca(1626820476);
			}

			// When the text ends with the trailing separator, the last character is removed so
			// that no dangling separator is shown.
			if (Amendments.EndsWith(StringTable.aca(1626849438)))
			{
				Amendments = Amendments.Substring(0, Amendments.Length - 1);
			}

			// Absent tokens set Hidden rather than Collapsed, so in a WPF layout their elements
			// keep their space.
			if (list.Contains(StringTable.aca(1626818750)))
			{
				Amendments_d = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_d = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818594)))
			{
				Amendments_e = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_e = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626819026)))
			{
				Amendments_h = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_h = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818691)))
			{
				Amendments_i = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_i = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818571)))
			{
				Amendments_k = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_k = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818563)))
			{
				Amendments_r = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_r = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818602)))
			{
				Amendments_s = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_s = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818668)))
			{
				Amendments_v = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_v = System.Windows.Visibility.Hidden;
			}

			if (list.Contains(StringTable.aca(1626818660)))
			{
				Amendments_w = System.Windows.Visibility.Visible;
			}
			else
			{
				Amendments_w = System.Windows.Visibility.Hidden;
			}
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Noise is estimated from the width code: 1 gives -101, 2 gives -98, 3 gives -95, and 4 or 5
	/// give -92. SNR is RSSI minus noise, so RSSI -70 at code 1 gives 31.
	/// </summary>
	private void AssignNoise()
	{
		try
		{
			Noise = Width == 5 ? -92 : Width == 4 ? -92 : Width == 3 ? -95 : Width == 2 ? -98 : -101;

			SNR = GetRssi() - Noise;
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// The PHY type is converted to text, and the generation digit comes from the first substring
	/// check that matches, giving 6, 6, 5, 4, 3 or 2, with 1 as the fallback. The order matters,
	/// because a later check never runs once an earlier one matches.
	/// </summary>
	private void AssignGeneration()
	{
		try
		{
			Type80211String = WlanHelpers.DescribePhyType(GetPhyType());

			Gen = (Type80211String.Contains(StringTable.aca(1626847309)) ? 6 : Type80211String.Contains(StringTable.aca(1626847346)) ? 6 : Type80211String.Contains(StringTable.aca(1626847355)) ? 5 : Type80211String.Contains(StringTable.aca(1626847331)) ? 4 : Type80211String.Contains(StringTable.aca(1626847339)) ? 3 : Type80211String.Contains(StringTable.aca(1626851247)) ? 2 : 1).ToString();
		}
		catch (Exception x)
		{
			Spectrum.Views.WinFiApp.LogException(logSource, Spectrum.Views.WinFiApp.GetCallerName(), x);
		}
	}

	/// <summary>
	/// Joins the values with the separator string placed between them, never before the first.
	/// StringBuilder formats each double in the current culture, and an empty list gives an empty
	/// string.
	/// </summary>
	private string AssignValues(List<double> list)
	{
		StringBuilder sb = new StringBuilder();
		string s = string.Empty;

		foreach (var i in list)
		{
			sb.Append(s);
			sb.Append(i);
			s = StringTable.aca(1626847199);
		}

		return sb.ToString();
	}

	public WinFi.WLAN.WinFiBssEntry GetBssEntry()
	{
		return bssEntry;
	}
	public void SetBssEntry(WinFi.WLAN.WinFiBssEntry value)
	{
		bssEntry = value;
	}

	public WinFi.Shared.PCAP.Packet GetPacket()
	{
		return packet;
	}
	public void SetPacket(WinFi.Shared.PCAP.Packet value)
	{
		packet = value;
	}

	public InformationElementParser.Settings GetSettings()
	{
		return settings;
	}
	public void SetSettings(InformationElementParser.Settings value)
	{
		settings = value;
	}

	public TimeSpan GetElapsedTime()
	{
		return elapsedTime;
	}
	public void SetElapsedTime(TimeSpan value)
	{
		elapsedTime = value;
	}

	public ulong GetBeaconDuration()
	{
		return beaconDuration;
	}
	public void SetBeaconDuration(ulong value)
	{
		beaconDuration = value;
	}

	public ulong GetHostTicks()
	{
		return hostTicks;
	}
	public void SetHostTicks(ulong value)
	{
		hostTicks = value;
	}

	public byte[] GetCapabilityBytes()
	{
		return capabilityBytes;
	}
	public void SetCapabilityBytes(byte[] value)
	{
		capabilityBytes = value;
	}

	public BitArray GetFlagBits()
	{
		return flagBits;
	}
	public void SetFlagBits(BitArray value)
	{
		flagBits = value;
	}

	public string GuardInterval
	{
		get
		{
			return guardInterval;
		}
		set
		{
			guardInterval = value;
		}
	}

	public string Amendments
	{
		get
		{
			return amendmentsText;
		}
		set
		{
			amendmentsText = value;
		}
	}

	public System.Windows.Visibility Amendments_d
	{
		get
		{
			return amendmentsD;
		}
		set
		{
			amendmentsD = value;
		}
	}

	public System.Windows.Visibility Amendments_e
	{
		get
		{
			return amendmentsE;
		}
		set
		{
			amendmentsE = value;
		}
	}

	public System.Windows.Visibility Amendments_h
	{
		get
		{
			return amendmentsH;
		}
		set
		{
			amendmentsH = value;
		}
	}

	public System.Windows.Visibility Amendments_i
	{
		get
		{
			return amendmentsI;
		}
		set
		{
			amendmentsI = value;
		}
	}

	public System.Windows.Visibility Amendments_k
	{
		get
		{
			return amendmentsK;
		}
		set
		{
			amendmentsK = value;
		}
	}

	public System.Windows.Visibility Amendments_r
	{
		get
		{
			return amendmentsR;
		}
		set
		{
			amendmentsR = value;
		}
	}

	public System.Windows.Visibility Amendments_s
	{
		get
		{
			return amendmentsS;
		}
		set
		{
			amendmentsS = value;
		}
	}

	public System.Windows.Visibility Amendments_v
	{
		get
		{
			return amendmentsV;
		}
		set
		{
			amendmentsV = value;
		}
	}

	public System.Windows.Visibility Amendments_w
	{
		get
		{
			return amendmentsW;
		}
		set
		{
			amendmentsW = value;
		}
	}

	public System.Windows.Visibility ieee80211_v
	{
		get
		{
			return ieee80211V;
		}
		set
		{
			ieee80211V = value;
		}
	}

	public System.Windows.Visibility ieee80211_k
	{
		get
		{
			return ieee80211K;
		}
		set
		{
			ieee80211K = value;
		}
	}

	public System.Windows.Visibility BarkerPreamble
	{
		get
		{
			return barkerPreamble;
		}
		set
		{
			barkerPreamble = value;
		}
	}

	public string APName
	{
		get
		{
			return apName;
		}
		set
		{
			apName = value;
		}
	}

	public string DtimPeriod
	{
		get
		{
			return dtimPeriod;
		}
		set
		{
			dtimPeriod = value;
		}
	}

	public string ProtectionMode
	{
		get
		{
			return protectionMode;
		}
		set
		{
			protectionMode = value;
		}
	}

	public string APModel
	{
		get
		{
			return apModel;
		}
		set
		{
			apModel = value;
		}
	}

	public string ieee80211_w
	{
		get
		{
			return ieee80211W;
		}
		set
		{
			ieee80211W = value;
		}
	}

	public string MinPower
	{
		get
		{
			return minPower;
		}
		set
		{
			minPower = value;
		}
	}

	public string MaxPower
	{
		get
		{
			return maxPower;
		}
		set
		{
			maxPower = value;
		}
	}

	public string ieee80211_r
	{
		get
		{
			return ieee80211R;
		}
		set
		{
			ieee80211R = value;
		}
	}

	public Dot11PhyType GetPhyType()
	{
		return phyType;
	}
	public void SetPhyType(Dot11PhyType value)
	{
		phyType = value;
	}

	public int CenterChannel
	{
		get
		{
			return centerChannel;
		}
		set
		{
			centerChannel = value;
		}
	}

	public int GetChannelOffset()
	{
		return channelOffset;
	}
	public void SetChannelOffset(int value)
	{
		channelOffset = value;
	}

	public uint GetCenterFrequency()
	{
		return centerFrequency;
	}
	public void SetCenterFrequency(uint value)
	{
		centerFrequency = value;
	}

	public string Type80211String
	{
		get
		{
			return type80211String;
		}
		set
		{
			type80211String = value;
		}
	}

	public int Noise
	{
		get
		{
			return noise;
		}
		set
		{
			noise = value;
		}
	}

	public int SNR
	{
		get
		{
			return snr;
		}
		set
		{
			snr = value;
		}
	}

	// Bandwidth
	public int Width
	{
		get
		{
			return width;
		}
		set
		{
			width = value;
		}
	}

	public bool GetBssLoadPresent()
	{
		return bssLoadPresent;
	}
	public void SetBssLoadPresent(bool value)
	{
		bssLoadPresent = value;
	}

	public uint Stations
	{
		get
		{
			return stations;
		}
		set
		{
			stations = value;
		}
	}

	public int ChannelUtilization
	{
		get
		{
			return channelUtilization;
		}
		set
		{
			channelUtilization = value;
		}
	}

	public string Gen
	{
		get
		{
			return gen;
		}
		set
		{
			gen = value;
		}
	}

	public string Country
	{
		get
		{
			return country;
		}
		set
		{
			country = value;
		}
	}

	public double BeaconPeriod
	{
		get
		{
			return beaconPeriod;
		}
		set
		{
			beaconPeriod = value;
		}
	}

	public MacAddress BSSID
	{
		get
		{
			return bssid;
		}
		set
		{
			bssid = value;
		}
	}

	public string GetInformationText()
	{
		return informationText;
	}
	public void SetInformationText(string value)
	{
		informationText = value;
	}

	public string Security
	{
		get
		{
			return security;
		}
		set
		{
			security = value;
		}
	}

	public string GroupCipher
	{
		get
		{
			return groupCipher;
		}
		set
		{
			groupCipher = value;
		}
	}

	public string PairwiseCipher
	{
		get
		{
			return pairwiseCipher;
		}
		set
		{
			pairwiseCipher = value;
		}
	}

	public string AKMSuite
	{
		get
		{
			return akmSuite;
		}
		set
		{
			akmSuite = value;
		}
	}

	/// <summary>
	/// The same list instance that ParseInformationElements fills and sorts. Callers that add to it
	/// must keep it sorted for MaxMCS and MinMCS.
	/// </summary>
	public List<double> GetMcsRates()
	{
		return mcsRates;
	}
	public void SetMcsRates(List<double> value)
	{
		mcsRates = value;
	}

	public List<double> GetBasicRates()
	{
		return basicRates;
	}
	public void SetBasicRates(List<double> value)
	{
		basicRates = value;
	}

	public List<ieee80211_supported_rate> GetSupportedRates()
	{
		return supportedRates;
	}
	public void SetSupportedRates(List<ieee80211_supported_rate> value)
	{
		supportedRates = value;
	}

	public int GetRssi()
	{
		return rssi;
	}
	public void SetRssi(int value)
	{
		rssi = value;
	}

	public int GetSignalStrength()
	{
		return signalStrength;
	}
	public void SetSignalStrength(int value)
	{
		signalStrength = value;
	}

	public int Streams
	{
		get
		{
			return streams;
		}
		set
		{
			streams = value;
		}
	}

	public string GetSsid()
	{
		return ssid;
	}
	public void SetSsid(string value)
	{
		ssid = value;
	}

	public IEnumerable<InformationElements.InformationElement> GetInformationElements()
	{
		return informationElements;
	}
	public void SetInformationElements(IEnumerable<InformationElements.InformationElement> value)
	{
		informationElements = value;
	}

	public int GetIdHash()
	{
		return idHash;
	}
	public void SetIdHash(int value)
	{
		idHash = value;
	}

	/// <summary>
	/// The getter formats the basic rates once and caches the result. An empty string set
	/// internally is returned as it is, so the list is never formatted.
	/// </summary>
	public string BasicRateSet
	{
		get
		{
			if (GetBasicRates() != null)
			{
				return basicRateText ?? (basicRateText = AssignValues(GetBasicRates()));
			}
			else
				return string.Empty;
		}
		internal set
		{
			basicRateText = value;
		}
	}

	/// <summary>
	/// Returns the last element of the sorted rate list, which is the highest rate, and falls back
	/// to the stored value only when the list is null or empty.
	/// </summary>
	public double MaxMCS
	{
		get
		{
			if (GetMcsRates() != null && GetMcsRates().Count > 0)
			{
				return GetMcsRates()[GetMcsRates().Count - 1];
			}
			else
			{
				return maxMcs;
			}
		}
		internal set
		{
			maxMcs = value;
		}
	}

	/// <summary>
	/// Returns the first element of the sorted rate list, which is the lowest rate, with the same
	/// fallback as MaxMCS.
	/// </summary>
	public double MinMCS
	{
		get
		{
			if (GetMcsRates() != null && GetMcsRates().Count > 0)
			{
				return GetMcsRates()[0];
			}
			else
			{
				return minMcs;
			}
		}
		internal set
		{
			minMcs = value;
		}
	}

	[Serializable]
	private sealed partial class FilterCache
	{
		/// <summary>
		/// Static delegate caches shared by all BeaconInfo instances. Each is created from the
		/// shared Instance on first use by the HT, VHT or HE branch and reused after that.
		/// </summary>
		public static Func<double, bool> HtMcsFilter;

		public static Func<double, bool> VhtMcsFilter;

		public static Func<double, bool> HeMcsFilter;

		/// <summary>
		/// The single instance whose methods back the three cached filter delegates.
		/// </summary>
		public static readonly FilterCache Instance = new FilterCache();
	}
}
