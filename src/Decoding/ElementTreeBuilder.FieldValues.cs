using System.Collections.Generic;

/// <summary>
/// The values of the fields declared in ElementTreeBuilder.Fields.cs: the labels of the 802.11 fields at the bit positions that each
/// builder reads, the node ids (clear of the ids the builders compute: 2001 + element number, idBase + extension id,
/// BaseId2 + n, TripletIdBase + n, 10001, 20000), and the value tables of the standard.
/// </summary>
public static partial class ElementTreeBuilder
{
    static ElementTreeBuilder()
    {
        LogSource = "ElementTreeBuilder";
        ElementNumberNames = new Dictionary<int, string> {
            { 0, "SSID" },
            { 1, "Supported Rates" },
            { 2, "FH Parameter Set" },
            { 3, "DS Parameter Set" },
            { 4, "CF Parameter Set" },
            { 5, "Traffic Indication Map" },
            { 6, "IBSS Parameter Set" },
            { 7, "Country" },
            { 8, "Hopping Pattern Parameters" },
            { 9, "Hopping Pattern Table" },
            { 10, "Request" },
            { 11, "BSS Load" },
            { 12, "EDCA Parameter Set" },
            { 13, "TSPEC" },
            { 14, "TCLAS" },
            { 15, "Schedule" },
            { 16, "Challenge Text" },
            { 32, "Power Constraint" },
            { 33, "Power Capability" },
            { 34, "TPC Request" },
            { 35, "TPC Report" },
            { 36, "Supported Channels" },
            { 37, "Channel Switch Announcement" },
            { 38, "Measurement Request" },
            { 39, "Measurement Report" },
            { 40, "Quiet" },
            { 41, "IBSS DFS" },
            { 42, "ERP Information" },
            { 43, "TS Delay" },
            { 44, "TCLAS Processing" },
            { 45, "HT Capabilities" },
            { 46, "QoS Capability" },
            { 47, "ERP Information" },
            { 48, "RSN" },
            { 50, "Extended Supported Rates" },
            { 51, "AP Channel Report" },
            { 52, "Neighbor Report" },
            { 53, "RCPI" },
            { 54, "Mobility Domain" },
            { 55, "Fast BSS Transition" },
            { 56, "Timeout Interval" },
            { 57, "RIC Data" },
            { 58, "DSE Registered Location" },
            { 59, "Supported Operating Classes" },
            { 60, "Extended Channel Switch Announcement" },
            { 61, "HT Operation" },
            { 62, "Secondary Channel Offset" },
            { 63, "BSS Average Access Delay" },
            { 64, "Antenna" },
            { 65, "RSNI" },
            { 66, "Measurement Pilot Transmission" },
            { 67, "BSS Available Admission Capacity" },
            { 68, "BSS AC Access Delay" },
            { 69, "Time Advertisement" },
            { 70, "RM Enabled Capabilities" },
            { 71, "Multiple BSSID" },
            { 72, "20/40 BSS Coexistence" },
            { 73, "20/40 BSS Intolerant Channel Report" },
            { 74, "Overlapping BSS Scan Parameters" },
            { 75, "RIC Descriptor" },
            { 76, "Management MIC" },
            { 78, "Event Request" },
            { 79, "Event Report" },
            { 80, "Diagnostic Request" },
            { 81, "Diagnostic Report" },
            { 82, "Location Parameters" },
            { 83, "Nontransmitted BSSID Capability" },
            { 84, "SSID List" },
            { 85, "Multiple BSSID-Index" },
            { 86, "FMS Descriptor" },
            { 87, "FMS Request" },
            { 88, "FMS Response" },
            { 89, "QoS Traffic Capability" },
            { 90, "BSS Max Idle Period" },
            { 91, "TFS Request" },
            { 92, "TFS Response" },
            { 93, "WNM Sleep Mode" },
            { 94, "TIM Broadcast Request" },
            { 95, "TIM Broadcast Response" },
            { 96, "Collocated Interference Report" },
            { 97, "Channel Usage" },
            { 98, "Time Zone" },
            { 99, "DMS Request" },
            { 100, "DMS Response" },
            { 101, "Link Identifier" },
            { 102, "Wakeup Schedule" },
            { 104, "Channel Switch Timing" },
            { 105, "PTI Control" },
            { 106, "TPU Buffer Status" },
            { 107, "Interworking" },
            { 108, "Advertisement Protocol" },
            { 109, "Expedited Bandwidth Request" },
            { 110, "QoS Map" },
            { 111, "Roaming Consortium" },
            { 112, "Emergency Alert Identifier" },
            { 113, "Mesh Configuration" },
            { 114, "Mesh ID" },
            { 115, "Mesh Link Metric Report" },
            { 116, "Congestion Notification" },
            { 117, "Mesh Peering Management" },
            { 118, "Mesh Channel Switch Parameters" },
            { 119, "Mesh Awake Window" },
            { 120, "Beacon Timing" },
            { 121, "MCCAOP Setup Request" },
            { 122, "MCCAOP Setup Reply" },
            { 123, "MCCAOP Advertisement" },
            { 124, "MCCAOP Teardown" },
            { 125, "GANN" },
            { 126, "RANN" },
            { 127, "Extended Capabilities" },
            { 130, "PREQ" },
            { 131, "PREP" },
            { 132, "PERR" },
            { 133, "Cisco CCX1 CKIP + Device Name" },
            { 137, "PXU" },
            { 138, "PXUC" },
            { 139, "Authenticated Mesh Peering Exchange" },
            { 140, "MIC" },
            { 141, "Destination URI" },
            { 142, "U-APSD Coexistence" },
            { 143, "DMG Wakeup Schedule" },
            { 144, "Extended Schedule" },
            { 145, "STA Availability" },
            { 146, "DMG TSPEC" },
            { 147, "Next DMG ATI" },
            { 148, "DMG Capabilities" },
            { 151, "DMG Operation" },
            { 152, "DMG BSS Parameter Change" },
            { 153, "DMG Beam Refinement" },
            { 154, "Channel Measurement Feedback" },
            { 157, "Awake Window" },
            { 158, "Multi-band" },
            { 159, "ADDBA Extension" },
            { 160, "NextPCP List" },
            { 161, "PCP Handover" },
            { 162, "DMG Link Margin" },
            { 163, "Switching Stream" },
            { 164, "Session Transition" },
            { 165, "Dynamic Tone Pairing Report" },
            { 166, "Cluster Report" },
            { 167, "Relay Capabilities" },
            { 168, "Relay Transfer Parameter Set" },
            { 169, "BeamLink Maintenance" },
            { 170, "Multiple MAC Sublayers" },
            { 171, "U-PID" },
            { 172, "DMG Link Adaptation Acknowledgment" },
            { 174, "MCCAOP Advertisement Overview" },
            { 175, "Quiet Period Request" },
            { 177, "Quiet Period Response" },
            { 181, "QMF Policy" },
            { 182, "ECAPC Policy" },
            { 183, "Cluster Time Offset" },
            { 184, "Intra-Access Category Priority" },
            { 185, "SCS Descriptor" },
            { 186, "QLoad Report" },
            { 187, "HCCA TXOP Update Count" },
            { 188, "Higher Layer Stream ID" },
            { 189, "GCR Group Membership" },
            { 190, "Antenna Sector ID Pattern" },
            { 191, "VHT Capabilities" },
            { 192, "VHT Operation" },
            { 193, "Extended BSS Load" },
            { 194, "Wide Bandwidth Channel Switch" },
            { 195, "VHT Transmit Power Envelope" },
            { 196, "Channel Switch Wrapper" },
            { 197, "AID" },
            { 198, "Quiet Channel" },
            { 199, "Operating Mode Notification" },
            { 200, "UPSIM" },
            { 201, "Reduced Neighbor Report" },
            { 202, "TVHT Operation" },
            { 204, "Device Location" },
            { 205, "White Space Map" },
            { 206, "Fine Timing Measurement Parameters" },
            { 207, "S1G Open-Loop Link Margin Index" },
            { 208, "RPS" },
            { 209, "Page Slice" },
            { 210, "AID Request" },
            { 211, "AID Response" },
            { 212, "S1G Sector Operation" },
            { 213, "S1G Beacon Compatibility" },
            { 214, "Short Beacon Interval" },
            { 215, "Change Sequence" },
            { 216, "TWT" },
            { 217, "S1G Capabilities" },
            { 220, "Subchannel Selective Transmission" },
            { 221, "Vendor Specific" },
            { 222, "Authentication Control" },
            { 223, "TSF Timer Accuracy" },
            { 224, "S1G Relay" },
            { 225, "Reachable Address" },
            { 226, "S1G Relay Discovery" },
            { 228, "AID Announcement" },
            { 229, "PV1 Probe Response Option" },
            { 230, "EL Operation" },
            { 231, "Sectorized Group ID List" },
            { 232, "S1G Operation" },
            { 233, "Header Compression" },
            { 234, "SST Operation" },
            { 235, "MAD" },
            { 236, "S1G Relay Activation" },
            { 237, "CAG Number" },
            { 239, "AP-CSN" },
            { 240, "FILS Indication" },
            { 241, "DILS" },
            { 242, "Fragment" },
            { 244, "RSN Extension" },
            { 255, "Element ID Extension" }
        };
        Value003 = 7001;
        BaseId = 5000;
        BaseId2 = 5000;
        ByteTable006 = WithRest(new Dictionary<byte, string> { { 0, "Milliseconds" }, { 1, "Microseconds" }, { 2, "Nanoseconds" } }, 8, "Reserved");
        ByteTable007 = WithRest(new Dictionary<byte, string> { { 0, "First bit of MPDU" }, { 1, "Signal acquisition at start of PLCP" }, { 2, "End of PPDU" }, { 3, "End of MPDU" } }, 8, "Reserved");
        IntTable008 = new Dictionary<int, string> {
            { 0, "TSFT" },
            { 1, "Flags" },
            { 2, "Rate" },
            { 3, "Channel" },
            { 4, "FHSS" },
            { 5, "dBm Antenna Signal" },
            { 6, "dBm Antenna Noise" },
            { 7, "Lock Quality" },
            { 8, "TX Attenuation" },
            { 9, "dB TX Attenuation" },
            { 10, "dBm TX Power" },
            { 11, "Antenna" },
            { 12, "dB Antenna Signal" },
            { 13, "dB Antenna Noise" },
            { 14, "RX Flags" },
            { 15, "TX Flags" },
            { 16, "RTS Retries" },
            { 17, "Data Retries" },
            { 18, "Channel+" },
            { 19, "MCS Information" },
            { 20, "A-MPDU Status" },
            { 21, "VHT Information" },
            { 22, "Timestamp" },
            { 23, "HE Information" },
            { 24, "HE-MU Information" },
            { 25, "HE-MU-Other-User" },
            { 26, "0-Length PSDU" },
            { 27, "L-SIG" },
            { 28, "TLV" },
            { 29, "Radiotap Namespace" },
            { 30, "Vendor Namespace" },
            { 31, "Ext" }
        };
        IntTable009 = new Dictionary<int, string> {
            { 4, "Turbo" },
            { 5, "CCK" },
            { 6, "OFDM" },
            { 7, "2 GHz Spectrum" },
            { 8, "5 GHz Spectrum" },
            { 9, "Passive" },
            { 10, "Dynamic CCK-OFDM" },
            { 11, "GFSK" },
            { 12, "GSM (900 MHz)" },
            { 13, "Static Turbo" },
            { 14, "Half Rate Channel (10 MHz)" },
            { 15, "Quarter Rate Channel (5 MHz)" }
        };
        IntTable010 = new Dictionary<int, string> {
            { 4, "Turbo" },
            { 5, "CCK" },
            { 6, "OFDM" },
            { 7, "2 GHz Spectrum" },
            { 8, "5 GHz Spectrum" },
            { 9, "Passive" },
            { 10, "Dynamic CCK-OFDM" },
            { 11, "GFSK" },
            { 12, "GSM (900 MHz)" },
            { 13, "Static Turbo" },
            { 14, "Half Rate Channel (10 MHz)" },
            { 15, "Quarter Rate Channel (5 MHz)" },
            { 16, "HT Channel (20 MHz)" },
            { 17, "HT Channel (40 MHz Extension Above)" },
            { 18, "HT Channel (40 MHz Extension Below)" }
        };
        IntTable011 = new Dictionary<int, string> {
            { 0, "CFP" },
            { 1, "Preamble" },
            { 2, "WEP" },
            { 3, "Fragmentation" },
            { 4, "FCS at End" },
            { 5, "Data Pad" },
            { 6, "Bad FCS" },
            { 7, "Short GI" }
        };
        IntTable012 = new Dictionary<int, string> {
            { 0, "Excessive Retries" },
            { 1, "CTS-to-self Protection" },
            { 2, "RTS/CTS Handshake" },
            { 3, "No ACK Expected" },
            { 4, "Sequence Number from Driver" },
            { 5, "No Reordering" },
            { 6, "A-MPDU" }
        };
        FirstGroupNames = new Dictionary<int, string> {
            { 0, "HE PPDU Format" },
            { 2, "BSS Color Known" },
            { 3, "Beam Change Known" },
            { 4, "UL/DL Known" },
            { 5, "Data MCS Known" },
            { 6, "Data DCM Known" },
            { 7, "Coding Known" },
            { 8, "LDPC Extra Symbol Segment Known" },
            { 9, "STBC Known" },
            { 10, "Spatial Reuse Known" },
            { 11, "Spatial Reuse 2 Known" },
            { 12, "Spatial Reuse 3 Known" },
            { 13, "Spatial Reuse 4 Known" },
            { 14, "Data BW/RU Allocation Known" },
            { 15, "Doppler Known" }
        };
        IntTable014 = new Dictionary<int, string> {
            { 16, "Primary/Secondary 80 MHz Known" },
            { 17, "GI Known" },
            { 18, "Number of LTF Symbols Known" },
            { 19, "Pre-FEC Padding Factor Known" },
            { 20, "TxBF Known" },
            { 21, "PE Disambiguity Known" },
            { 22, "TXOP Known" },
            { 23, "Midamble Periodicity Known" },
            { 24, "RU Allocation Offset" },
            { 30, "RU Allocation Offset Known" },
            { 31, "Primary/Secondary 80 MHz" }
        };
        IntTable015 = new Dictionary<int, string> {
            { 32, "BSS Color" },
            { 38, "Beam Change" },
            { 39, "UL/DL" },
            { 40, "Data MCS" },
            { 44, "Data DCM" },
            { 45, "Coding" },
            { 46, "LDPC Extra Symbol Segment" },
            { 47, "STBC" }
        };
        FourthGroupNames = new Dictionary<int, string> { { 48, "Spatial Reuse" }, { 52, "STA-ID" } };
        FifthGroupNames = new Dictionary<int, string> {
            { 64, "Data Bandwidth/RU Allocation" },
            { 68, "GI" },
            { 70, "LTF Symbol Size" },
            { 72, "Number of LTF Symbols" },
            { 75, "Reserved" },
            { 76, "Pre-FEC Padding Factor" },
            { 78, "TxBF" },
            { 79, "PE Disambiguity" }
        };
        IntTable018 = new Dictionary<int, string> {
            { 80, "NSTS" },
            { 84, "Doppler Value" },
            { 85, "Reserved" },
            { 88, "TXOP" },
            { 95, "Midamble Periodicity" }
        };
        BoolValueNames = new Dictionary<bool, string> { { false, "Primary 80 MHz" }, { true, "Secondary 80 MHz" } };
        IntTable020 = new Dictionary<int, string> {
            { 0, "Unknown" },
            { 1, "1 space-time stream" },
            { 2, "2 space-time streams" },
            { 3, "3 space-time streams" },
            { 4, "4 space-time streams" },
            { 5, "5 space-time streams" },
            { 6, "6 space-time streams" },
            { 7, "7 space-time streams" },
            { 8, "8 space-time streams" },
            { 9, "9 space-time streams" },
            { 10, "10 space-time streams" },
            { 11, "11 space-time streams" },
            { 12, "12 space-time streams" },
            { 13, "13 space-time streams" },
            { 14, "14 space-time streams" },
            { 15, "15 space-time streams" }
        };
        ExtraValueNamesA = WithRest(new Dictionary<int, string> {
            { 0, "20 MHz" },
            { 1, "40 MHz" },
            { 2, "80 MHz" },
            { 3, "160/80+80 MHz" },
            { 4, "26-tone RU" },
            { 5, "52-tone RU" },
            { 6, "106-tone RU" },
            { 7, "242-tone RU" },
            { 8, "484-tone RU" },
            { 9, "996-tone RU" },
            { 10, "2x996-tone RU" }
        }, 16, "Reserved");
        ExtraValueNamesB = WithRest(new Dictionary<int, string> { { 0, "0.8 µs" }, { 1, "1.6 µs" }, { 2, "3.2 µs" } }, 4, "Reserved");
        ExtraValueNamesC = new Dictionary<int, string> { { 0, "Unknown" }, { 1, "1x" }, { 2, "2x" }, { 3, "4x" } };
        ExtraValueNamesD = WithRest(new Dictionary<int, string> {
            { 0, "1x" },
            { 1, "2x" },
            { 2, "4x" },
            { 3, "6x" },
            { 4, "8x" }
        }, 8, "Reserved");
        ExtraValueNamesE = new Dictionary<int, string> { { 0, "BCC" }, { 1, "LDPC" } };
        ExtraValueNamesF = new Dictionary<int, string> { { 0, "HE SU" }, { 1, "HE Extended Range SU" }, { 2, "HE MU" }, { 3, "HE Trigger-based" } };
        FlagGroupNames = new Dictionary<int, string> {
            { 0, "Bandwidth" },
            { 1, "MCS Index" },
            { 2, "Guard Interval" },
            { 3, "HT Format" },
            { 4, "FEC Type" },
            { 5, "STBC Known" },
            { 6, "Ness Known" },
            { 7, "Ness Data" },
            { 8, "Reserved" }
        };
        IntTable028 = new Dictionary<int, string> { { 0, "20 MHz" }, { 1, "40 MHz" }, { 2, "20 MHz (lower)" }, { 3, "20 MHz (upper)" } };
        IntTable029 = new Dictionary<int, string> { { 0, "Long GI" }, { 1, "Short GI" } };
        IntTable030 = new Dictionary<int, string> {
            { 0, "STBC" },
            { 1, "TXOP_PS_NOT_ALLOWED" },
            { 2, "Guard Interval" },
            { 3, "Short GI NSYM Disambiguation" },
            { 4, "LDPC Extra OFDM Symbol" },
            { 5, "Beamformed" },
            { 6, "Bandwidth" },
            { 7, "Group ID" },
            { 8, "Partial AID" }
        };
        IntTable031 = WithRest(new Dictionary<int, string> {
            { 0, "20 MHz" },
            { 1, "40 MHz" },
            { 2, "40 MHz (20L)" },
            { 3, "40 MHz (20U)" },
            { 4, "80 MHz" },
            { 5, "80 MHz (40L)" },
            { 6, "80 MHz (40U)" },
            { 7, "80 MHz (20LL)" },
            { 8, "80 MHz (20LU)" },
            { 9, "80 MHz (20UL)" },
            { 10, "80 MHz (20UU)" },
            { 11, "160 MHz" },
            { 12, "160 MHz (80L)" },
            { 13, "160 MHz (80U)" },
            { 14, "160 MHz (40LL)" },
            { 15, "160 MHz (40LU)" },
            { 16, "160 MHz (40UL)" },
            { 17, "160 MHz (40UU)" },
            { 18, "160 MHz (20LLL)" },
            { 19, "160 MHz (20LLU)" },
            { 20, "160 MHz (20LUL)" },
            { 21, "160 MHz (20LUU)" },
            { 22, "160 MHz (20ULL)" },
            { 23, "160 MHz (20ULU)" },
            { 24, "160 MHz (20UUL)" },
            { 25, "160 MHz (20UUU)" }
        }, 256, "Reserved");
        BitPairNames = WithRest(new Dictionary<int, string> {
            { 0, "BPSK 1/2" },
            { 1, "QPSK 1/2" },
            { 2, "QPSK 3/4" },
            { 3, "16-QAM 1/2" },
            { 4, "16-QAM 3/4" },
            { 5, "64-QAM 2/3" },
            { 6, "64-QAM 3/4" },
            { 7, "64-QAM 5/6" },
            { 8, "256-QAM 3/4" },
            { 9, "256-QAM 5/6" }
        }, 16, "Reserved");
        BitIndexNames = new Dictionary<int, string> { { 0, ".... ...{0}" }, { 1, ".... ..{0}." }, { 2, ".... .{0}.." }, { 3, ".... {0}..." } };
        IntTable034 = new Dictionary<int, string> { { 0, "BCC" }, { 1, "LDPC" } };
        ChannelTypeNames = new Dictionary<int, string> { { 0, "Mixed" }, { 1, "Greenfield" } };
        Value036 = 7002;
        Value037 = 7003;
        Value038 = 7004;
        Value039 = 7005;
        Value040 = 7006;
        Value041 = 7007;
        Value042 = 7008;
        Value043 = 7009;
        Value044 = 7010;
        Value045 = 7011;
        Value046 = 7012;
        Value047 = 7013;
        Value048 = 7014;
        Value049 = 7015;
        Value050 = 7016;
        Value051 = 7017;
        Text052 = "Frame Control Field";
        Text053 = "Protocol Version";
        Text054 = "Type";
        Text055 = "Subtype";
        Text056 = "Flags";
        Text057 = "Receiver Address";
        Text058 = "Destination Address";
        Text059 = "Transmitter Address";
        Text060 = "Source Address";
        Text061 = "BSS Id";
        Text062 = "Type/Subtype";
        Text063 = "DS Status";
        Text064 = "More Fragments";
        Text065 = "Retry";
        Text066 = "Power Management";
        Text067 = "More Data";
        Text068 = "Protected Frame";
        Text069 = "+HTC/Order";
        Text070 = "Fragment Number";
        Text071 = "Sequence Number";
        ByteTable072 = WithRest(new Dictionary<byte, string> {
            { 0, "Management" },
            { 1, "Control" },
            { 2, "Data" },
            { 3, "Extension" },
            { 4, "Reserved" },
            { 8, "Data" },
            { 16, "Association Response" },
            { 20, "Reserved" },
            { 24, "Reserved" },
            { 32, "Reassociation Request" },
            { 36, "Trigger" },
            { 40, "Reserved" },
            { 48, "Reassociation Response" },
            { 52, "TACK" },
            { 56, "Reserved" },
            { 64, "Probe Request" },
            { 68, "Beamforming Report Poll" },
            { 72, "Null (no data)" },
            { 80, "Probe Response" },
            { 84, "VHT/HE NDP Announcement" },
            { 88, "Reserved" },
            { 96, "Timing Advertisement" },
            { 100, "Control Frame Extension" },
            { 104, "Reserved" },
            { 112, "Reserved" },
            { 116, "Control Wrapper" },
            { 120, "Reserved" },
            { 128, "Beacon" },
            { 132, "Block Ack Request" },
            { 136, "QoS Data" },
            { 144, "ATIM" },
            { 148, "Block Ack" },
            { 152, "QoS Data + CF-Ack" },
            { 160, "Disassociation" },
            { 164, "PS-Poll" },
            { 168, "QoS Data + CF-Poll" },
            { 176, "Authentication" },
            { 180, "RTS" },
            { 184, "QoS Data + CF-Ack + CF-Poll" },
            { 192, "Deauthentication" },
            { 196, "CTS" },
            { 200, "QoS Null (no data)" },
            { 208, "Action" },
            { 212, "Ack" },
            { 216, "Reserved" },
            { 224, "Action No Ack" },
            { 228, "CF-End" },
            { 232, "QoS CF-Poll (no data)" },
            { 240, "Reserved" },
            { 244, "CF-End + CF-Ack" },
            { 248, "QoS CF-Ack + CF-Poll (no data)" }
        }, 256, "Reserved");
        ByteTable073 = new Dictionary<byte, string> { { 0, "Not leaving DS or network is operating in ad hoc mode (To DS: 0, From DS: 0)" }, { 1, "Frame from DS to a STA via AP (To DS: 0, From DS: 1)" }, { 2, "Frame from STA to DS via an AP (To DS: 1, From DS: 0)" }, { 3, "WDS (AP to AP) or mesh (MP to MP) frame (To DS: 1, From DS: 1)" } };
        FlagTable074 = new Dictionary<bool, string> { { false, "This is the last fragment" }, { true, "More fragments follow" } };
        FlagTable075 = new Dictionary<bool, string> { { false, "Frame is not being retransmitted" }, { true, "Frame is being retransmitted" } };
        FlagTable076 = new Dictionary<bool, string> { { false, "STA will stay up" }, { true, "STA will go to sleep" } };
        FlagTable077 = new Dictionary<bool, string> { { false, "No data buffered" }, { true, "Data is buffered for STA at AP" } };
        FlagTable078 = new Dictionary<bool, string> { { false, "Data is not protected" }, { true, "Data is protected" } };
        FlagTable079 = new Dictionary<bool, string> { { false, "Not strictly ordered" }, { true, "Strictly ordered / HT Control present" } };
        Value080 = 7018;
        Value081 = 7019;
        TimestampFieldId = 7020;
        BeaconPeriodFieldId = 7021;
        CapabilityFieldId = 7022;
        CapabilityBit0Id = 7023;
        CapabilityBit1Id = 7024;
        CapabilityBit2Id = 7025;
        CapabilityBit4Id = 7026;
        CapabilityBit5Id = 7027;
        CapabilityBit6Id = 7028;
        CapabilityBit7Id = 7029;
        CapabilityBit8Id = 7030;
        CapabilityBit10Id = 7031;
        CapabilityBit11Id = 7032;
        CapabilityBit12Id = 7033;
        CapabilityBit13Id = 7034;
        CapabilityBit14Id = 7035;
        CapabilityBit15Id = 7036;
        BitZeroLabel = "ESS Capabilities";
        BitOneLabel = "IBSS Status";
        ChannelAgilityLabel = "CFP Participation Capabilities (STA)";
        SpectrumManagementLabel = "CFP Participation Capabilities (AP)";
        BitFourLabel = "Privacy";
        BitFiveLabel = "Short Preamble";
        ApsdLabel = "PBCC";
        DsssOfdmLabel = "Channel Agility";
        BitEightLabel = "Spectrum Management";
        ImmediateBlockAckLabel = "Short Slot Time";
        BitElevenLabel = "Automatic Power Save Delivery";
        RadioMeasurementLabel = "Radio Measurement";
        ShortSlotTimeLabel = "DSSS-OFDM";
        HtInfoLabel = "Delayed Block Ack";
        ExtendedCapabilitiesLabel = "Immediate Block Ack";
        FlagTable114 = new Dictionary<bool, string> { { false, "Transmitter is a STA" }, { true, "Transmitter is an AP" } };
        FlagTable115 = new Dictionary<bool, string> { { false, "Transmitter belongs to a BSS" }, { true, "Transmitter belongs to an IBSS" } };
        FlagTable116 = new Dictionary<bool, string> { { false, "AP/STA cannot support WEP" }, { true, "AP/STA can support WEP" } };
        ByteTable117 = new Dictionary<byte, string> {
            { 0, "No point coordinator at AP" },
            { 1, "Point coordinator at AP for delivery only (no polling)" },
            { 2, "Point coordinator at AP for delivery and polling" },
            { 3, "Reserved" },
            { 128, "QoS AP, HCCA not used" },
            { 129, "QoS AP, HCCA used for delivery only" },
            { 130, "QoS AP, HCCA used for delivery and polling" },
            { 131, "Reserved" }
        };
        ByteTable118 = new Dictionary<byte, string> {
            { 0, "STA is not CF-Pollable" },
            { 1, "STA is CF-Pollable, not requesting to be placed on the CF-polling list" },
            { 2, "STA is CF-Pollable, requesting to be placed on the CF-polling list" },
            { 3, "STA is CF-Pollable, requesting never to be polled" },
            { 128, "QoS STA, no CF-Poll" },
            { 129, "QoS STA, CF-Pollable" },
            { 130, "QoS STA, CF-Poll requested" },
            { 131, "QoS STA, never to be polled" }
        };
        Value119 = 7037;
        TimNodeId = 7038;
        DtimCountLabel = "DTIM Count";
        DtimPeriodLabel = "DTIM Period";
        Text123 = "Bitmap Control";
        BitValueLabel = "Multicast";
        BitmapByteLabel = "Bitmap Offset";
        PartialBitmapLabel = "Partial Virtual Bitmap";
        TripletIdBase = 6000;
        ByteTable128 = new Dictionary<byte, string> { { 0, "Reserved" } };
        Text129 = "Version";
        StationCountLabel = "Station Count";
        ChannelUtilizationLabel = "Channel Utilization";
        AdmissionCapacityLabel = "Available Admission Capacity";
        ExtendedLabel = "Local Power Constraint";
        FirstByteLabel = "Transmit Power";
        SecondByteLabel = "Link Margin";
        ShortFieldOneLabel = "Quiet Count";
        ShortFieldTwoLabel = "Quiet Period";
        ShortFieldThreeLabel = "Quiet Duration";
        ShortFieldFourLabel = "Quiet Offset";
        ErpId = 7039;
        ErpName = "ERP Information";
        NonErpPresentLabel = "Non-ERP Present";
        Text143 = "Use Protection";
        BarkerPreambleLabel = "Barker Preamble Mode";
        ReservedOctetLabel = "Reserved";
        Value146 = 7040;
        FirstSectionId = 7041;
        SecondSectionId = 7042;
        McsSetId = 7043;
        FourthSectionId = 7044;
        BeamingId = 7045;
        LastSectionId = 7046;
        FirstSectionName = "HT Capabilities Information";
        HtLdpcCodingLabel = "LDPC Coding Capability";
        HtChannelWidthLabel = "Supported Channel Width Set";
        HtSmPowerSaveLabel = "SM Power Save";
        HtGreenfieldLabel = "HT-Greenfield";
        HtShortGi20Label = "Short GI for 20 MHz";
        HtShortGi40Label = "Short GI for 40 MHz";
        HtTxStbcLabel = "Tx STBC";
        HtRxStbcLabel = "Rx STBC";
        HtDelayedBlockAckLabel = "HT-Delayed Block Ack";
        HtMaxAmsduLabel = "Maximum A-MSDU Length";
        HtDsssCckLabel = "DSSS/CCK Mode in 40 MHz";
        HtPsmpLabel = "PSMP Support";
        HtFortyMhzIntoleranceLabel = "Forty MHz Intolerant";
        HtLsigTxopLabel = "L-SIG TXOP Protection Support";
        FlagTable168 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable169 = new Dictionary<bool, string> { { false, "20 MHz only" }, { true, "20 MHz and 40 MHz" } };
        ByteTable170 = new Dictionary<byte, string> { { 0, "Static SM Power Save" }, { 1, "Dynamic SM Power Save" }, { 2, "Reserved" }, { 3, "SM Power Save disabled" } };
        FlagTable171 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        ByteTable172 = new Dictionary<byte, string> { { 0, "No Rx STBC support" }, { 1, "Rx support of one spatial stream" }, { 2, "Rx support of one and two spatial streams" }, { 3, "Rx support of one, two and three spatial streams" } };
        FlagTable173 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable174 = new Dictionary<bool, string> { { false, "3839 octets" }, { true, "7935 octets" } };
        FlagTable175 = new Dictionary<bool, string> { { false, "Not allowed" }, { true, "Allowed" } };
        FlagTable176 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable177 = new Dictionary<bool, string> { { false, "40 MHz operation is allowed" }, { true, "40 MHz operation is prohibited" } };
        SecondSectionName = "A-MPDU Parameters";
        AmpduMaxLengthLabel = "Maximum A-MPDU Length Exponent";
        AmpduDensityLabel = "Minimum MPDU Start Spacing";
        AmpduReservedLabel = "Reserved";
        AmpduDensityValues = new Dictionary<byte, string> {
            { 0, "No restriction" },
            { 1, "1/4 µs" },
            { 2, "1/2 µs" },
            { 3, "1 µs" },
            { 4, "2 µs" },
            { 5, "4 µs" },
            { 6, "8 µs" },
            { 7, "16 µs" }
        };
        FourthSectionName = "HT Extended Capabilities";
        ExtCoexistenceLabel = "PCO";
        ExtBssTransitionLabel = "PCO Transition Time";
        ExtMulticastLabel = "MCS Feedback";
        ExtQosMapLabel = "+HTC Support";
        ExtInterworkingLabel = "RD Responder";
        ByteTable189 = new Dictionary<byte, string> { { 0, "No transition" }, { 1, "400 µs" }, { 2, "1.5 ms" }, { 3, "5 ms" } };
        ByteTable190 = new Dictionary<byte, string> { { 0, "No feedback" }, { 1, "Reserved" }, { 2, "Unsolicited" }, { 3, "Both" } };
        BeamingName = "Transmit Beamforming Capabilities";
        McsBit0Label = "Implicit Transmit Beamforming Receiving";
        McsBit1Label = "Receive Staggered Sounding";
        McsBit2Label = "Transmit Staggered Sounding";
        McsBit3Label = "Receive NDP";
        McsBit4Label = "Transmit NDP";
        McsBit5Label = "Implicit Transmit Beamforming";
        McsBit6Label = "Calibration";
        McsBit8Label = "Explicit CSI Transmit Beamforming";
        McsBit9Label = "Explicit Noncompressed Steering";
        McsBit10Label = "Explicit Compressed Steering";
        McsBit11Label = "Explicit Transmit Beamforming CSI Feedback";
        McsBit13Label = "Explicit Noncompressed Beamforming Feedback";
        McsBit15Label = "Explicit Compressed Beamforming Feedback";
        McsBit17Label = "Minimal Grouping";
        McsBit19Label = "CSI Number of Beamformer Antennas Supported";
        McsBit21Label = "Noncompressed Steering Number of Beamformer Antennas Supported";
        McsBit23Label = "Compressed Steering Number of Beamformer Antennas Supported";
        McsBit25Label = "CSI Max Number of Rows Beamformer Supported";
        McsBit27Label = "Channel Estimation Capability";
        McsBit29Label = "Reserved";
        ByteTable212 = new Dictionary<byte, string> { { 0, "Not supported" }, { 1, "Can respond to a calibration request but cannot initiate calibration" }, { 2, "Reserved" }, { 3, "Can both initiate and respond to a calibration request" } };
        ByteTable213 = new Dictionary<byte, string> { { 0, "Not supported" }, { 1, "Delayed feedback" }, { 2, "Immediate feedback" }, { 3, "Delayed and immediate feedback" } };
        ByteTable214 = new Dictionary<byte, string> { { 0, "No grouping" }, { 1, "Groups of 1, 2" }, { 2, "Groups of 1, 4" }, { 3, "Groups of 1, 2, 4" } };
        ByteTable215 = new Dictionary<byte, string> { { 0, "1 row" }, { 1, "2 rows" }, { 2, "3 rows" }, { 3, "4 rows" } };
        ByteTable216 = new Dictionary<byte, string> { { 0, "1 space-time stream" }, { 1, "2 space-time streams" }, { 2, "3 space-time streams" }, { 3, "4 space-time streams" } };
        ByteTable217 = new Dictionary<byte, string> { { 0, "1 Tx antenna sounding" }, { 1, "2 Tx antenna sounding" }, { 2, "3 Tx antenna sounding" }, { 3, "4 Tx antenna sounding" } };
        LastSectionName = "ASEL Capability";
        ExtFlag0Label = "Antenna Selection Capable";
        ExtFlag1Label = "Explicit CSI Feedback Based Transmit ASEL Capable";
        ExtFlag2Label = "Antenna Indices Feedback Based Transmit ASEL Capable";
        ExtFlag3Label = "Explicit CSI Feedback Capable";
        ExtFlag4Label = "Antenna Indices Feedback Capable";
        ExtFlag5Label = "Receive ASEL Capable";
        ExtFlag6Label = "Transmit Sounding PPDUs Capable";
        ExtFlag7Label = "Reserved";
        Text227 = "00-0F-AC";
        Text228 = "IEEE 802.11";
        Text229 = "Version";
        PairwiseCountLabel = "Pairwise Cipher Suite Count";
        AkmCountLabel = "AKM Suite Count";
        CipherSuiteNames = WithRest(new Dictionary<int, string> {
            { 0, "Use group cipher suite" },
            { 1, "WEP-40" },
            { 2, "TKIP" },
            { 3, "Reserved" },
            { 4, "CCMP-128" },
            { 5, "WEP-104" },
            { 6, "BIP-CMAC-128" },
            { 7, "Group addressed traffic not allowed" },
            { 8, "GCMP-128" },
            { 9, "GCMP-256" },
            { 10, "CCMP-256" },
            { 11, "BIP-GMAC-128" },
            { 12, "BIP-GMAC-256" },
            { 13, "BIP-CMAC-256" }
        }, 256, "Reserved");
        AkmSuiteNames = WithRest(new Dictionary<int, string> {
            { 0, "Reserved" },
            { 1, "802.1X" },
            { 2, "PSK" },
            { 3, "FT over 802.1X" },
            { 4, "FT using PSK" },
            { 5, "802.1X (SHA-256)" },
            { 6, "PSK (SHA-256)" },
            { 7, "TDLS" },
            { 8, "SAE" },
            { 9, "FT using SAE" },
            { 10, "AP peer key" },
            { 11, "802.1X Suite B" },
            { 12, "802.1X Suite B (SHA-384)" },
            { 13, "FT over 802.1X (SHA-384)" },
            { 14, "FILS (SHA-256)" },
            { 15, "FILS (SHA-384)" },
            { 16, "FT over FILS (SHA-256)" },
            { 17, "FT over FILS (SHA-384)" },
            { 18, "OWE" },
            { 19, "FT using PSK (SHA-384)" },
            { 20, "PSK (SHA-384)" },
            { 21, "PASN" },
            { 22, "FT over 802.1X (SHA-384)" },
            { 23, "802.1X (SHA-384)" },
            { 24, "SAE (group-dependent hash)" },
            { 25, "FT using SAE (group-dependent hash)" }
        }, 256, "Reserved");
        GroupCipherId = 7047;
        GroupCipherName = "Group Cipher Suite";
        GroupCipherTypeLabel = "Group Cipher Suite OUI";
        GroupCipherLabel = "Group Cipher Suite Type";
        PairwiseListId = 6400;
        PairwiseListName = "Pairwise Cipher Suite List";
        PairwiseItemName = "Pairwise Cipher Suite";
        SuiteTypeLabel = "Suite OUI";
        SuiteCipherLabel = "Suite Type";
        AkmListId = 6500;
        AkmListName = "AKM Suite List";
        AkmItemName = "AKM Suite";
        Text246 = "Group Management Cipher Suite";
        Text247 = "PMKID Count";
        RsnCapabilitiesId = 7048;
        RsnCapabilitiesName = "RSN Capabilities";
        PreAuthenticationLabel = "Pre-Authentication";
        NoPairwiseLabel = "No Pairwise";
        PtksaReplayLabel = "PTKSA Replay Counter";
        GtksaReplayLabel = "GTKSA Replay Counter";
        MfpCapableLabel = "Management Frame Protection Required";
        MfpRequiredLabel = "Management Frame Protection Capable";
        PeerKeyLabel = "Joint Multi-band RSNA";
        SspnInterfaceLabel = "PeerKey Enabled";
        FlagTable258 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable259 = new Dictionary<bool, string> { { false, "Pairwise keys supported" }, { true, "Pairwise keys not supported for WEP default key 0" } };
        ByteTable260 = new Dictionary<byte, string> { { 0, "1 replay counter" }, { 1, "2 replay counters" }, { 2, "4 replay counters" }, { 3, "16 replay counters" } };
        FirstByteLabel2 = "Operating Class";
        ByteLabel = "Channel";
        MobilityDomainIdLabel = "Mobility Domain Identifier";
        FtCapabilityLabel = "FT Capability and Policy";
        FtOverDsLabel = "Fast BSS Transition over DS";
        ResourceRequestLabel = "Resource Request Protocol Capability";
        DataPrefixLabel = "Current Operating Class";
        Text268 = "Operating Class";
        OperationInfoId = 7049;
        OperationInfoName = "Extended Channel Switch Announcement";
        OctetZeroLabel = "Channel Switch Mode";
        OctetOneLabel = "New Operating Class";
        OctetTwoLabel = "New Channel Number";
        OctetThreeLabel = "Channel Switch Count";
        ByteTable275 = WithRest(new Dictionary<byte, string> { { 0, "No restriction on transmission" }, { 1, "No further transmission until the switch" } }, 256, "Reserved");
        PrimaryChannelLabel = "Primary Channel";
        Bits0To7Id = 7050;
        OperationInfoNodeName = "HT Operation Information Subset 1";
        ChannelWidthLabel = "Secondary Channel Offset";
        SecondaryChannelOffsetLabel = "STA Channel Width";
        StaChannelWidthLabel = "RIFS Mode";
        ChannelCenterLabel = "Reserved";
        ByteTable283 = new Dictionary<byte, string> { { 0, "No secondary channel" }, { 1, "Secondary channel above" }, { 2, "Reserved" }, { 3, "Secondary channel below" } };
        FlagTable284 = new Dictionary<bool, string> { { false, "20 MHz" }, { true, "Any channel width" } };
        FlagTable285 = new Dictionary<bool, string> { { false, "Prohibited" }, { true, "Permitted" } };
        OperationInfoSecondId = 7051;
        OperationInfoSecondName = "HT Operation Information Subset 2";
        McsMapLabel = "HT Protection";
        McsRateLabel = "Nongreenfield HT STAs Present";
        McsAmpduLabel = "Reserved";
        McsStbcLabel = "OBSS Non-HT STAs Present";
        McsExtraLabel = "Channel Center Frequency Segment 2";
        Text293 = "Reserved";
        ByteTable294 = new Dictionary<byte, string> { { 0, "No protection" }, { 1, "Nonmember protection" }, { 2, "20 MHz protection" }, { 3, "Non-HT mixed" } };
        FlagTable295 = new Dictionary<bool, string> { { false, "Not present" }, { true, "Present" } };
        FlagTable296 = new Dictionary<bool, string> { { false, "Not present" }, { true, "Present" } };
        McsSetNodeId = 7052;
        McsSetNodeName = "HT Operation Information Subset 3";
        ChannelListLabel = "Reserved";
        PrimaryRateLabel = "Dual Beacon";
        RateSetLabel = "Dual CTS Protection";
        MaxMpduLabel = "STBC Beacon";
        ShortGiLabel = "L-SIG TXOP Protection Full Support";
        SpatialStreamLabel = "PCO Active";
        ChannelMaskLabel = "PCO Phase";
        ExtraFlagsLabel = "Reserved";
        FlagTable307 = new Dictionary<bool, string> { { false, "Primary beacon is non-STBC" }, { true, "Secondary beacon is STBC" } };
        FlagTable308 = new Dictionary<bool, string> { { false, "Primary beacon" }, { true, "STBC beacon" } };
        FlagTable309 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        ChannelMaskNames = new Dictionary<bool, string> { { false, "Switch to or continue 20 MHz phase" }, { true, "Switch to or continue 40 MHz phase" } };
        ElementDataLabel = "Measurement Pilot Transmission";
        RootId = 7053;
        RootName = "Available Admission Capacity Bitmask";
        BitFlagLabel0 = "UP 0";
        BitFlagLabel1 = "UP 1";
        BitFlagLabel2 = "UP 2";
        BitFlagLabel3 = "UP 3";
        BitFlagLabel4 = "UP 4";
        BitFlagLabel5 = "UP 5";
        BitFlagLabel6 = "UP 6";
        BitFlagLabel7 = "UP 7";
        BitFlagLabel8 = "AC_BE";
        BitFlagLabel9 = "AC_BK";
        BitFlagLabel10 = "AC_VI";
        BitFlagLabel11 = "AC_VO";
        BitFlagLabel12 = "Reserved";
        DetailsLabel = "Timing Capabilities";
        IntTable328 = WithRest(new Dictionary<int, string> { { 0, "No standardized external time source" }, { 1, "TSF offset" }, { 2, "UTC time at which the TSF timer is 0" } }, 256, "Reserved");
        Value329 = 7054;
        BitFieldLabel = "RM Enabled Capabilities";
        Value331 = 7055;
        Bit0Label = "Link Measurement";
        Bit1Label = "Neighbor Report";
        Bit2Label = "Parallel Measurements";
        Bit3Label = "Repeated Measurements";
        Bit4Label = "Beacon Passive Measurement";
        Bit5Label = "Beacon Active Measurement";
        Bit6Label = "Beacon Table Measurement";
        Bit7Label = "Beacon Measurement Reporting Conditions";
        Bits8To15Id = 7056;
        Bit8Label = "Frame Measurement";
        Bit9Label = "Channel Load Measurement";
        Bit10Label = "Noise Histogram Measurement";
        Bit11Label = "Statistics Measurement";
        Bit12Label = "LCI Measurement";
        Bit13Label = "LCI Azimuth";
        Bit14Label = "Transmit Stream/Category Measurement";
        Bit15Label = "Triggered Transmit Stream/Category Measurement";
        Bits16To23Id = 7057;
        Bit16Label = "AP Channel Report";
        Bit17Label = "RM MIB";
        Bit18To20Label = "Operating Channel Max Measurement Duration";
        Bit21To23Label = "Nonoperating Channel Max Measurement Duration";
        Bits24To31Id = 7058;
        Bit24To26Label = "Measurement Pilot Capability";
        Bit27Label = "Measurement Pilot Transmission Information";
        Bit28Label = "Neighbor Report TSF Offset";
        Bit29Label = "RCPI Measurement";
        Bit30Label = "RSNI Measurement";
        Bit31Label = "BSS Average Access Delay";
        HeaderId = 7059;
        Bit32Label = "BSS Available Admission Capacity";
        Bit33Label = "Antenna";
        Bit34To39Label = "Reserved";
        ElementLabel = "Max BSSID Indicator";
        Text366 = "Subelement ID";
        Text367 = "Subelement Length";
        Text368 = "Nontransmitted BSSID Profile";
        Text369 = "Vendor Specific";
        ExtensionLabel = "Nontransmitted BSSID Profile";
        SubsectionId = 7060;
        BitDescriptions = new Dictionary<int, string> {
            { 0, "Information Request" },
            { 1, "Forty MHz Intolerant" },
            { 2, "20 MHz BSS Width Request" },
            { 3, "OBSS Scanning Exemption Request" },
            { 4, "OBSS Scanning Exemption Grant" },
            { 5, "Reserved" }
        };
        FirstShortLabel = "OBSS Scan Passive Dwell";
        SecondShortLabel = "OBSS Scan Active Dwell";
        Text375 = "BSS Channel Width Trigger Scan Interval";
        FourthShortLabel = "OBSS Scan Passive Total Per Channel";
        FifthShortLabel = "OBSS Scan Active Total Per Channel";
        SixthShortLabel = "BSS Width Channel Transition Delay Factor";
        SeventhShortLabel = "OBSS Scan Activity Threshold";
        BitTwoLabel = "CF-Pollable";
        BitThreeLabel = "CF-Poll Request";
        BitSixLabel = "PBCC";
        BitSevenLabel = "Channel Agility";
        BitNineLabel = "QoS";
        BitTenLabel = "Short Slot Time";
        BitTwelveLabel = "Radio Measurement";
        BitThirteenLabel = "DSSS-OFDM";
        BitFourteenLabel = "Delayed Block Ack";
        BitFifteenLabel = "Immediate Block Ack";
        BitZeroValues = new Dictionary<bool, string> { { false, "Transmitter is a STA" }, { true, "Transmitter is an AP" } };
        BitOneValues = new Dictionary<bool, string> { { false, "Transmitter belongs to a BSS" }, { true, "Transmitter belongs to an IBSS" } };
        BitFourValues = new Dictionary<bool, string> { { false, "AP/STA cannot support WEP" }, { true, "AP/STA can support WEP" } };
        RangeZeroLabel = "Access Network Type";
        RangeFourLabel = "Internet";
        RangeFiveLabel = "ASRA";
        RangeSixLabel = "ESR";
        RangeSevenLabel = "UESA";
        RegulatoryClassLabel = "Venue Group";
        ChannelLabel = "Venue Type";
        AddressLabel = "HESSID";
        FirstByteNames = WithRest(new Dictionary<int, string> {
            { 0, "Private network" },
            { 1, "Private network with guest access" },
            { 2, "Chargeable public network" },
            { 3, "Free public network" },
            { 4, "Personal device network" },
            { 5, "Emergency services only network" },
            { 14, "Test or experimental" },
            { 15, "Wildcard" }
        }, 16, "Reserved");
        IntTable402 = WithRest(new Dictionary<int, string> {
            { 0, "Unspecified" },
            { 1, "Assembly" },
            { 2, "Business" },
            { 3, "Educational" },
            { 4, "Factory and Industrial" },
            { 5, "Institutional" },
            { 6, "Mercantile" },
            { 7, "Residential" },
            { 8, "Storage" },
            { 9, "Utility and Miscellaneous" },
            { 10, "Vehicular" },
            { 11, "Outdoor" }
        }, 256, "Reserved");
        SubNodeId = 7061;
        LowBitsLabel = "Query Response Length Limit";
        HighBitLabel = "PAME-BI";
        ReservedLabel = "Advertisement Protocol ID";
        Text407 = "Advertisement Protocol Tuple";
        Text408 = "Query Response Info";
        ElementDescriptions = WithRest(new Dictionary<int, string> {
            { 0, "Access Network Query Protocol" },
            { 1, "MIH Information Service" },
            { 2, "MIH Command and Event Services Capability Discovery" },
            { 3, "Emergency Alert System" },
            { 4, "Registered Location Query Protocol" },
            { 221, "Vendor Specific" }
        }, 256, "Reserved");
        ElementNames = WithRest(new Dictionary<int, string> {
            { 0, "ANQP" },
            { 1, "MIH IS" },
            { 2, "MIH ES/CS" },
            { 3, "EAS" },
            { 4, "RLQP" },
            { 221, "Vendor Specific" }
        }, 256, "Reserved");
        SupportedRatesId = 7062;
        CapabilityInfoId = 7063;
        FirstFieldLabel = "Active Path Selection Protocol Identifier";
        SecondFieldLabel = "Active Path Selection Metric Identifier";
        Text415 = "Congestion Control Mode Identifier";
        FourthFieldLabel = "Synchronization Method Identifier";
        FifthFieldLabel = "Authentication Protocol Identifier";
        SupportedRatesLabel = "Mesh Formation Info";
        PrimaryFlagLabel = "Connected to Mesh Gate";
        Text420 = "Number of Peerings";
        LastFlagLabel = "Connected to AS";
        FlagsNodeName = "Mesh Capability";
        Bit0Label2 = "Accepting Additional Mesh Peerings";
        Bit1Label2 = "MCCA Supported";
        Bit2Label2 = "MCCA Enabled";
        Bit3Label2 = "Forwarding";
        Bit4Label2 = "MBCA Enabled";
        Bit5Label2 = "TBTT Adjusting";
        Bit6Label2 = "Mesh Power Save Level";
        Bit7Label2 = "Reserved";
        BitValueNames = new Dictionary<bool, string> { { false, "No peer mesh power mode is deep sleep" }, { true, "At least one peer mesh power mode is deep sleep" } };
        ElementNumberBase = 6200;
        Value433 = 7064;
        CapabilityLabel = "Extended Capabilities";
        Value435 = 7065;
        ExtCap0Label = "20/40 BSS Coexistence Management Support";
        ExtCap1Label = "Reserved";
        ExtCap2Label = "Extended Channel Switching";
        ExtCap3Label = "Reserved";
        ExtCap4Label = "PSMP Capability";
        ExtCap5Label = "Reserved";
        ExtCap6Label = "S-PSMP Support";
        ExtCap7Label = "Event";
        ExtCapByte2Id = 7066;
        ExtCap8Label = "Diagnostics";
        ExtCap9Label = "Multicast Diagnostics";
        ExtCap10Label = "Location Tracking";
        ExtCap11Label = "FMS";
        ExtCap12Label = "Proxy ARP Service";
        ExtCap13Label = "Collocated Interference Reporting";
        ExtCap14Label = "Civic Location";
        ExtCap15Label = "Geospatial Location";
        Group16Id = 7067;
        Bit16Label2 = "TFS";
        Bit17Label2 = "WNM Sleep Mode";
        Bit18Label = "TIM Broadcast";
        Bit19Label = "BSS Transition";
        Bit20Label = "QoS Traffic Capability";
        Bit21Label = "AC Station Count";
        Bit22Label = "Multiple BSSID";
        Bit23Label = "Timing Measurement";
        Group24Id = 7068;
        Bit24Label = "Channel Usage";
        Bit25Label = "SSID List";
        Bit26Label = "DMS";
        Bit27Label2 = "UTC TSF Offset";
        Bit28Label2 = "TPU Buffer STA Support";
        Bit29Label2 = "TDLS Peer PSM Support";
        Bit30Label2 = "TDLS Channel Switching";
        Bit31Label2 = "Interworking";
        Group32Id = 7069;
        Bit32Label2 = "QoS Map";
        Bit33Label2 = "EBR";
        Bit34Label = "SSPN Interface";
        Bit35Label = "Reserved";
        Bit36Label = "MSGCF Capability";
        Bit37Label = "TDLS Support";
        Bit38Label = "TDLS Prohibited";
        Bit39Label = "TDLS Channel Switching Prohibited";
        Group40Id = 7070;
        Bit40Label = "Reject Unadmitted Frame";
        Bits41To43Label = "Service Interval Granularity";
        Bit44Label = "Identifier Location";
        Bit45Label = "U-APSD Coexistence";
        Bit46Label = "WNM Notification";
        Bit47Label = "QAB Capability";
        Bits41To43Names = new Dictionary<int, string> {
            { 0, "5 ms" },
            { 1, "10 ms" },
            { 2, "15 ms" },
            { 3, "20 ms" },
            { 4, "25 ms" },
            { 5, "30 ms" },
            { 6, "35 ms" },
            { 7, "40 ms" }
        };
        Group48Id = 7071;
        Bit48Label = "UTF-8 SSID";
        Bit49Label = "QMF Activated";
        Bit50Label = "QMF Reconfiguration Activated";
        Bit51Label = "Robust AV Streaming";
        Bit52Label = "Advanced GCR";
        Bit53Label = "Mesh GCR";
        Bit54Label = "SCS";
        Bit55Label = "QLoad Report";
        Group56Id = 7072;
        Bit56Label = "Alternate EDCA";
        Bit57Label = "Unprotected TXOP Negotiation";
        Bit58Label = "Protected TXOP Negotiation";
        Bit59Label = "Reserved";
        Bit60Label = "Protected QLoad Report";
        Bit61Label = "TDLS Wider Bandwidth";
        Bit62Label = "Operating Mode Notification";
        Bit63Label = "Max Number Of MSDUs In A-MSDU";
        ElementIdLabel = "CKIP Element ID";
        ElementDetailLabel = "Device Name";
        ElementValueLabel = "Station Count";
        ElementFlagLabel = "CKIP Flags";
        Text510 = "AIRONET";
        Text511 = "CKIP";
        Text512 = "MMH";
        Text513 = "KP";
        Text514 = "Unknown";
        RootNodeId = 7073;
        Text516 = "VHT Capabilities Info";
        ChannelWidthLabel2 = "Maximum MPDU Length";
        MaxMpduLengthLabel = "Supported Channel Width Set";
        LdpcLabel = "Rx LDPC";
        StbcTxLabel = "Short GI for 80 MHz";
        StbcRxLabel = "Short GI for 160 and 80+80 MHz";
        SuBeamformerLabel = "Tx STBC";
        MuBeamformerLabel = "Rx STBC";
        BeamformeeStsLabel = "SU Beamformer Capable";
        SoundingDimensionsLabel = "SU Beamformee Capable";
        BeamformingFeedbackLabel = "Beamformee STS Capability";
        MuBeamformeeLabel = "Number of Sounding Dimensions";
        Text528 = "MU Beamformer Capable";
        HtcVhtLabel = "MU Beamformee Capable";
        AmpduLengthLabel = "TXOP PS";
        LinkAdaptationLabel = "+HTC-VHT Capable";
        PowerSaveLabel = "Maximum A-MPDU Length Exponent";
        RxAntennaPatternLabel = "VHT Link Adaptation Capable";
        Text534 = "Rx Antenna Pattern Consistency";
        ShortGiLabel2 = "Tx Antenna Pattern Consistency";
        SupportedMcsLabel = "Extended NSS BW Support";
        ByteTable537 = new Dictionary<byte, string> { { 0, "3895 octets" }, { 1, "7991 octets" }, { 2, "11454 octets" }, { 3, "Reserved" } };
        ByteTable538 = new Dictionary<byte, string> { { 0, "Neither 160 MHz nor 80+80 MHz" }, { 1, "160 MHz" }, { 2, "160 MHz and 80+80 MHz" }, { 3, "Reserved" } };
        BeamformerNames = WithRest(new Dictionary<byte, string> {
            { 0, "Not supported" },
            { 1, "1 spatial stream" },
            { 2, "Up to 2 spatial streams" },
            { 3, "Up to 3 spatial streams" },
            { 4, "Up to 4 spatial streams" }
        }, 8, "Reserved");
        ByteTable540 = new Dictionary<byte, string> {
            { 0, "1" },
            { 1, "2" },
            { 2, "3" },
            { 3, "4" },
            { 4, "5" },
            { 5, "6" },
            { 6, "7" },
            { 7, "8" }
        };
        ByteTable541 = new Dictionary<byte, string> {
            { 0, "8191 octets" },
            { 1, "16383 octets" },
            { 2, "32767 octets" },
            { 3, "65535 octets" },
            { 4, "131071 octets" },
            { 5, "262143 octets" },
            { 6, "524287 octets" },
            { 7, "1048575 octets" }
        };
        AntennaPatternNames = new Dictionary<byte, string> { { 0, "No feedback" }, { 1, "Reserved" }, { 2, "Unsolicited" }, { 3, "Both" } };
        McsNodeId = 7074;
        McsNodeTitle = "Supported VHT-MCS and NSS Set";
        RxMcsMapLabel = "Rx VHT-MCS Map";
        SpatialStreamsLabel = "Rx Highest Long GI Data Rate";
        MaxSpatialStreamsLabel = "Maximum NSTS Total";
        Text548 = "Tx VHT-MCS Map";
        McsNssLabel = "Tx Highest Long GI Data Rate";
        ExtendedNssLabel = "Extended NSS BW Capable";
        ExtendedMcsLabel = "Reserved";
        McsMapLabel2 = "Basic VHT-MCS and NSS Set";
        OperationInfoNodeId = 7075;
        CapabilitiesTitle = "VHT Capabilities Info";
        OperationChannelWidthLabel = "Channel Width";
        OperationCenterFrequencyLabel = "Channel Center Frequency Segment 0";
        OperationSecondaryChannelLabel = "Channel Center Frequency Segment 1";
        ByteTable558 = WithRest(new Dictionary<byte, string> { { 0, "20 MHz or 40 MHz" }, { 1, "80 MHz, 160 MHz or 80+80 MHz" }, { 2, "160 MHz (deprecated)" }, { 3, "Non-contiguous 80+80 MHz (deprecated)" } }, 256, "Reserved");
        ExtendedIdBase = 6300;
        Text560 = "VHT Transmit Power Envelope";
        Text561 = "Local Maximum Transmit Power for 20 MHz";
        Text562 = "Local Maximum Transmit Power for 40 MHz";
        Text563 = "Local Maximum Transmit Power for 80 MHz";
        Value564 = 7076;
        Text565 = "Transmit Power Information";
        Text566 = "Local Maximum Transmit Power Count";
        Text567 = "Local Maximum Transmit Power Unit Interpretation";
        Text568 = "Reserved";
        Value569 = 7077;
        Text570 = "Operating Mode";
        Text571 = "Channel Width";
        Text572 = "160/80+80 BW, No LDPC";
        Text573 = "Rx NSS";
        Text574 = "Rx NSS Type";
        ByteTable575 = new Dictionary<byte, string> { { 0, "20 MHz" }, { 1, "40 MHz" }, { 2, "80 MHz" }, { 3, "160 MHz or 80+80 MHz" } };
        ByteTable576 = new Dictionary<byte, string> {
            { 0, "1" },
            { 1, "2" },
            { 2, "3" },
            { 3, "4" },
            { 4, "5" },
            { 5, "6" },
            { 6, "7" },
            { 7, "8" }
        };
        idBase = 4001;
        ElementNames2 = WithRest(new Dictionary<int, string> {
            { 1, "Association Delay Info" },
            { 2, "FILS Request Parameters" },
            { 3, "FILS Key Confirmation" },
            { 4, "FILS Session" },
            { 5, "FILS HLP Container" },
            { 6, "FILS IP Address Assignment" },
            { 7, "Key Delivery" },
            { 8, "FILS Wrapped Data" },
            { 9, "FTM Synchronization Information" },
            { 10, "Extended Request" },
            { 11, "Estimated Service Parameters Inbound" },
            { 12, "FILS Public Key" },
            { 13, "FILS Nonce" },
            { 14, "Future Channel Guidance" },
            { 15, "Service Hint" },
            { 16, "Service Hash" },
            { 17, "CDMG Capabilities" },
            { 18, "Dynamic Bandwidth Control" },
            { 19, "CDMG Extended Schedule" },
            { 20, "SSW Report" },
            { 21, "Cluster Probe" },
            { 22, "Extended Cluster Report" },
            { 23, "Cluster Switch Announcement" },
            { 24, "Enhanced Beam Tracking" },
            { 25, "SPSH Report" },
            { 26, "Clustering Interference Assessment" },
            { 27, "CMMG Capabilities" },
            { 28, "CMMG Operation" },
            { 29, "CMMG Operating Mode Change Notification" },
            { 30, "CMMG Link Margin" },
            { 31, "CMMG Link Adaptation Acknowledgment" },
            { 32, "Password Identifier" },
            { 33, "GLK-GCR Parameter Set" },
            { 34, "Estimated Service Parameters Outbound" },
            { 35, "HE Capabilities" },
            { 36, "HE Operation" },
            { 37, "UORA Parameter Set" },
            { 38, "MU EDCA Parameter Set" },
            { 39, "Spatial Reuse Parameter Set" },
            { 40, "GAS Extension" },
            { 41, "NDP Feedback Report Parameter Set" },
            { 42, "BSS Color Change Announcement" },
            { 43, "Quiet Time Period Setup" },
            { 44, "Vendor Specific Request" },
            { 45, "ESS Report" },
            { 46, "OPS" },
            { 47, "HE BSS Load" },
            { 52, "Multiple BSSID Configuration" },
            { 55, "Known BSSID" },
            { 56, "Short SSID List" },
            { 57, "HE 6 GHz Band Capabilities" },
            { 58, "UL MU Power Capabilities" },
            { 88, "MSCS Descriptor" },
            { 89, "TCLAS Mask" },
            { 90, "Supplemental Class 2 Capabilities" },
            { 92, "Rejected Groups" },
            { 93, "Anti-Clogging Container" },
            { 106, "EHT Operation" },
            { 107, "Multi-Link" },
            { 108, "EHT Capabilities" }
        }, 256, "Reserved");
        Value579 = 7078;
        Value580 = 7079;
        Value581 = 7080;
        Value582 = 7081;
        Value583 = 7082;
        Value584 = 7083;
        Value585 = 7084;
        Value586 = 7085;
        Value587 = 7086;
        Value588 = 7087;
        Value589 = 7088;
        Value590 = 7089;
        Value591 = 7090;
        Value592 = 7091;
        Value593 = 7092;
        Value594 = 310;
        Text595 = "HE MAC Capabilities Information";
        Text596 = "+HTC HE Support";
        Text597 = "TWT Requester Support";
        Text598 = "TWT Responder Support";
        Text599 = "Dynamic Fragmentation Support";
        Text600 = "Maximum Number of Fragmented MSDUs/A-MSDUs Exponent";
        Text601 = "Minimum Fragment Size";
        Text602 = "Trigger Frame MAC Padding Duration";
        Text603 = "Multi-TID Aggregation Rx Support";
        Text604 = "HE Link Adaptation Support";
        Text605 = "All Ack Support";
        Text606 = "TRS Support";
        Text607 = "BSR Support";
        Text608 = "Broadcast TWT Support";
        Text609 = "32-bit BA Bitmap Support";
        Text610 = "MU Cascading Support";
        Text611 = "Ack-Enabled Aggregation Support";
        Text612 = "Reserved";
        Text613 = "OM Control Support";
        Text614 = "OFDMA RA Support";
        Text615 = "Maximum A-MPDU Length Exponent Extension";
        Text616 = "A-MSDU Fragmentation Support";
        Text617 = "Flexible TWT Schedule Support";
        Text618 = "Rx Control Frame to MultiBSS";
        Text619 = "BSRP BQRP A-MPDU Aggregation";
        Text620 = "QTP Support";
        Text621 = "BQR Support";
        Text622 = "PSR Responder";
        Text623 = "NDP Feedback Report Support";
        Text624 = "OPS Support";
        Text625 = "A-MSDU Not Under BA in Ack-Enabled A-MPDU Support";
        Text626 = "Multi-TID Aggregation Tx Support";
        Text627 = "HE Subchannel Selective Transmission Support";
        Text628 = "UL 2x996-tone RU Support";
        Text629 = "OM Control UL MU Data Disable Rx Support";
        Text630 = "HE Dynamic SM Power Save";
        Text631 = "Punctured Sounding Support";
        Text632 = "HT And VHT Trigger Frame Rx Support";
        IntTable633 = new Dictionary<int, string> { { 0, "No dynamic fragmentation" }, { 1, "Level 1" }, { 2, "Level 2" }, { 3, "Level 3" } };
        IntTable634 = new Dictionary<int, string> { { 0, "No restriction" }, { 1, "128 octets" }, { 2, "256 octets" }, { 3, "512 octets" } };
        IntTable635 = new Dictionary<int, string> { { 0, "No feedback" }, { 1, "Reserved" }, { 2, "Unsolicited" }, { 3, "Both" } };
        Text636 = "HE PHY Capabilities Information";
        Text637 = "Bit 0";
        Text638 = "Reserved";
        Text639 = "Supported Channel Width Set";
        Text640 = "40 MHz in 2.4 GHz";
        Text641 = "40 and 80 MHz in 5/6 GHz";
        Text642 = "160 MHz in 5/6 GHz";
        Text643 = "160/80+80 MHz in 5/6 GHz";
        Text644 = "242-tone RUs in 2.4 GHz";
        Text645 = "242-tone RUs in 5/6 GHz";
        Text646 = "Reserved";
        Text647 = "Bits 8 to 23";
        Text648 = "Punctured Preamble Rx";
        Text649 = "Device Class";
        Text650 = "LDPC Coding in Payload";
        Text651 = "HE SU PPDU with 1x HE-LTF and 0.8 µs GI";
        Text652 = "Midamble Tx/Rx Max NSTS";
        Text653 = "NDP with 4x HE-LTF and 3.2 µs GI";
        Text654 = "STBC Tx <= 80 MHz";
        Text655 = "STBC Rx <= 80 MHz";
        Text656 = "Doppler Tx";
        Text657 = "Doppler Rx";
        Text658 = "Full Bandwidth UL MU-MIMO";
        Text659 = "Partial Bandwidth UL MU-MIMO";
        Text660 = "Bits 24 to 33";
        Text661 = "DCM Max Constellation Tx";
        Text662 = "DCM Max NSS Tx";
        Text663 = "DCM Max Constellation Rx";
        Text664 = "DCM Max NSS Rx";
        Text665 = "Rx Partial BW SU in 20 MHz HE MU PPDU";
        Text666 = "SU Beamformer";
        Text667 = "SU Beamformee";
        Text668 = "MU Beamformer";
        Text669 = "Beamformee STS <= 80 MHz";
        Text670 = "Beamformee STS > 80 MHz";
        Text671 = "Bits 34 to 55";
        Text672 = "Number of Sounding Dimensions <= 80 MHz";
        Text673 = "Number of Sounding Dimensions > 80 MHz";
        Text674 = "Ng = 16 SU Feedback";
        Text675 = "Ng = 16 MU Feedback";
        Text676 = "Codebook Size 4,2 SU Feedback";
        Text677 = "Codebook Size 7,5 MU Feedback";
        Text678 = "Triggered SU Beamforming Feedback";
        Text679 = "Triggered MU Beamforming Partial BW Feedback";
        Text680 = "Triggered CQI Feedback";
        Text681 = "Partial Bandwidth Extended Range";
        Text682 = "Partial Bandwidth DL MU-MIMO";
        Text683 = "PPE Thresholds Present";
        Text684 = "Bits 56 to 71";
        Text685 = "SRP-based SR Support";
        Text686 = "Power Boost Factor Support";
        Text687 = "HE SU PPDU and HE MU PPDU with 4x HE-LTF and 0.8 µs GI";
        Text688 = "Max Nc";
        Text689 = "STBC Tx > 80 MHz";
        Text690 = "STBC Rx > 80 MHz";
        Text691 = "HE ER SU PPDU with 4x HE-LTF and 0.8 µs GI";
        Text692 = "20 MHz in 40 MHz HE PPDU in 2.4 GHz";
        Text693 = "20 MHz in 160/80+80 MHz HE PPDU";
        Text694 = "80 MHz in 160/80+80 MHz HE PPDU";
        Text695 = "HE ER SU PPDU with 1x HE-LTF and 0.8 µs GI";
        Text696 = "Midamble Tx/Rx 2x and 1x HE-LTF";
        Text697 = "DCM Max RU";
        Text698 = "Bits 72 to 87";
        Text699 = "Longer Than 16 HE SIG-B OFDM Symbols Support";
        Text700 = "Non-Triggered CQI Feedback";
        Text701 = "Tx 1024-QAM Support < 242-tone RU";
        Text702 = "Rx 1024-QAM Support < 242-tone RU";
        Text703 = "Rx Full BW SU Using HE MU PPDU with Compressed HE-SIG-B";
        Text704 = "Rx Full BW SU Using HE MU PPDU with Non-Compressed HE-SIG-B";
        Text705 = "Nominal Packet Padding";
        Text706 = "Reserved";
        ClassNameById = new Dictionary<int, string> { { 0, "Class B" }, { 1, "Class A" } };
        IntTable708 = new Dictionary<int, string> { { 0, "1 space-time stream" }, { 1, "2 space-time streams" }, { 2, "3 space-time streams" }, { 3, "4 space-time streams" } };
        IntTable709 = new Dictionary<int, string> { { 0, "DCM not supported" }, { 1, "BPSK" }, { 2, "QPSK" }, { 3, "16-QAM" } };
        CodeNameById = new Dictionary<int, string> { { 0, "1 spatial stream" }, { 1, "2 spatial streams" } };
        IntTable711 = new Dictionary<int, string> { { 0, "DCM not supported" }, { 1, "BPSK" }, { 2, "QPSK" }, { 3, "16-QAM" } };
        IntTable712 = new Dictionary<int, string> { { 0, "1 spatial stream" }, { 1, "2 spatial streams" } };
        IntTable713 = new Dictionary<int, string> { { 0, "Not supported" }, { 1, "Supported" } };
        IntTable714 = new Dictionary<int, string> { { 0, "242-tone RU" }, { 1, "484-tone RU" }, { 2, "996-tone RU" }, { 3, "2x996-tone RU" } };
        IntTable715 = new Dictionary<int, string> { { 0, "0 µs" }, { 1, "8 µs" }, { 2, "16 µs" }, { 3, "Reserved" } };
        Text716 = "Supported HE-MCS and NSS Set";
        Text717 = "<= 80 MHz";
        Text718 = "Rx HE-MCS Map <= 80 MHz";
        Text719 = "Tx HE-MCS Map <= 80 MHz";
        Text720 = "160 MHz";
        Text721 = "Rx HE-MCS Map 160 MHz";
        Text722 = "Tx HE-MCS Map 160 MHz";
        Text723 = "80+80 MHz";
        Text724 = "Rx HE-MCS Map 80+80 MHz";
        Text725 = "Tx HE-MCS Map 80+80 MHz";
        Text726 = "PPE Thresholds";
        Text727 = "RU";
        Text728 = "RU Index Bitmask";
        Text729 = "NSTS";
        Text730 = "PPET16";
        Text731 = "PPET8";
        IntTable732 = new Dictionary<int, string> {
            { 0, "BPSK" },
            { 1, "QPSK" },
            { 2, "16-QAM" },
            { 3, "64-QAM" },
            { 4, "256-QAM" },
            { 5, "1024-QAM" },
            { 6, "Reserved" },
            { 7, "None" }
        };
        IntTable733 = new Dictionary<int, string> { { 0, "242-tone" }, { 1, "484-tone" }, { 2, "996-tone" }, { 3, "2x996-tone" } };
        IdOffset = 300;
        HeOperationTitle = "HE Operation Parameters";
        HeParamsLabel = "Default PE Duration";
        HeFlagALabel = "TWT Required";
        HeNumberBLabel = "TXOP Duration RTS Threshold";
        HeFlagBLabel = "VHT Operation Information Present";
        HeFlagCLabel = "Co-Hosted BSS";
        HeFlagDLabel = "ER SU Disable";
        HeFlagELabel = "6 GHz Operation Information Present";
        HeCapabilitiesLabel = "Reserved";
        BssColorTitle = "BSS Color Information";
        BssColorValueLabel = "BSS Color";
        BssColorPartialLabel = "Partial BSS Color";
        BssColorDisabledLabel = "BSS Color Disabled";
        McsNssTitle = "Basic HE-MCS And NSS Set";
        McsNssLabel2 = "Max HE-MCS for 1 SS";
        McsLabel2 = "Max HE-MCS for 2 SS";
        McsLabel3 = "Max HE-MCS for 3 SS";
        McsLabel4 = "Max HE-MCS for 4 SS";
        McsLabel5 = "Max HE-MCS for 5 SS";
        McsLabel6 = "Max HE-MCS for 6 SS";
        McsLabel7 = "Max HE-MCS for 7 SS";
        McsLabel8 = "Max HE-MCS for 8 SS";
        IntTable757 = new Dictionary<int, string> { { 0, "HE-MCS 0-7" }, { 1, "HE-MCS 0-9" }, { 2, "HE-MCS 0-11" }, { 3, "Not supported" } };
        IntTable758 = new Dictionary<int, string> { { 0, "20 MHz" }, { 1, "40 MHz" }, { 2, "80 MHz" }, { 3, "160 MHz or 80+80 MHz" } };
        Value759 = 7093;
        Value760 = 7094;
        Text761 = "MU AC_BE Parameter Record";
        Text762 = "MU AC_BK Parameter Record";
        Text763 = "MU AC_VI Parameter Record";
        Text764 = "MU AC_VO Parameter Record";
        Text765 = "ACI/AIFSN";
        Text766 = "AIFSN";
        Text767 = "ACM";
        Text768 = "ACI";
        Text769 = "Reserved";
        Text770 = "ECWmin/ECWmax";
        Text771 = "MU EDCA Timer";
        Text772 = "QoS Info";
        Text773 = "EDCA Parameter Set Update Count";
        Text774 = "Q-Ack";
        Text775 = "Queue Request";
        Text776 = "TXOP Request";
        Text777 = "Reserved";
        FlagTable778 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable779 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        FlagTable780 = new Dictionary<bool, string> { { false, "Not supported" }, { true, "Supported" } };
        IntTable781 = new Dictionary<int, string> { { 0, "AC_BE" }, { 1, "AC_BK" }, { 2, "AC_VI" }, { 3, "AC_VO" } };
        Value782 = 7095;
        Text783 = "Non-SRG OBSS PD Max Offset";
        Text784 = "SRG OBSS PD Min Offset";
        Text785 = "SRG OBSS PD Max Offset";
        Text786 = "SRG BSS Color Bitmap";
        Text787 = "SRG Partial BSSID Bitmap";
        Text788 = "SR Control";
        SrpDisallowedLabel = "PSR Disallowed";
        NonSrgOffsetLabel = "Non-SRG OBSS PD SR Disallowed";
        SrgInfoPresentLabel = "Non-SRG Offset Present";
        NonSrgProhibitedLabel = "SRG Information Present";
        SrgDisallowedLabel = "HESIGA Spatial Reuse Value15 Allowed";
        Text794 = "Reserved";
        Value795 = 7096;
        Value796 = 7097;
        Value797 = 7098;
        Value798 = 7099;
        BaseId3 = 3500;
        BandFieldLabel = "U-APSD";
        Text801 = "Parameter Set Count";
        SecondFieldLabel2 = "Reserved";
        IntTable803 = WithRest(new Dictionary<int, string> { { 1, "WPA Information Element" }, { 2, "WMM/WME" }, { 4, "WPS" } }, 256, "Unknown");
        IntTable804 = WithRest(new Dictionary<int, string> { { 0, "WMM Information Element" }, { 1, "WMM Parameter Element" }, { 2, "TSPEC Element" } }, 256, "Unknown");
        IntTable805 = new Dictionary<int, string> { { 0, "Best Effort" }, { 1, "Background" }, { 2, "Video" }, { 3, "Voice" } };
        RootId2 = 7100;
        McsSetName = "Supported MCS Set";
        Text808 = "Rx MCS Bitmask";
        RegionLabel = "Rx Highest Supported Data Rate";
        CodeLabel = "Tx MCS Set Defined";
        FlagLabel = "Tx Rx MCS Set Not Equal";
        SiteLabel = "Tx Maximum Number Spatial Streams Supported";
        ModeLabel = "Tx Unequal Modulation Supported";
        BoolLabels = new Dictionary<bool, string> { { false, "Equal" }, { true, "Not equal" } };
        SectionId = 7101;
        FormatPattern = "{0} for {1} SS";
        ByteTable817 = new Dictionary<byte, string> { { 0, "MCS 0-7" }, { 1, "MCS 0-8" }, { 2, "MCS 0-9" }, { 3, "Not supported" } };
    }

    /// <summary>Adds <paramref name="rest"/> for every key below <paramref name="count"/> that the table lacks.</summary>
    private static Dictionary<TKey, string> WithRest<TKey>(Dictionary<TKey, string> table, int count, string rest)
    {
        for (int i = 0; i < count; i++)
        {
            table.TryAdd((TKey)System.Convert.ChangeType(i, typeof(TKey)), rest);
        }
        return table;
    }
}
