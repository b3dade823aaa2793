/*
 * Decodes the payload of one information element into named capability flags and two small numeric
 * fields, each read lazily from one bit array. The constructor converts the element's data once.
 * After that every property takes the same route: return its nullable backing field if it already
 * has a value; otherwise check that the needed index or index range lies inside the array, then
 * read it, store it and return it. A property whose bits lie past the end of the array returns
 * null instead of throwing, so a short element answers its early flags and leaves the later ones
 * null. No property reads indexes 1, 3, 5, 35, 59 or 72.
 */
using System.Linq;

/// <summary>
/// Static holder only; the decoder is nested, so callers refer to it as
/// ElementDecoders.ieee80211_extended_capabilities.
/// </summary>
public static class ElementDecoders
{
    /// <summary>
    /// One instance wraps one element. None of its members writes back to the element, and the bit
    /// array is built once in the constructor, so every property answers from that same snapshot.
    /// </summary>
    public class ieee80211_extended_capabilities
    {
        /// <summary>
        /// Stored as passed; the constructor dereferences it immediately, so a null element throws
        /// there rather than from a property.
        /// </summary>
        public InformationElements.InformationElement Information_Element;

        /// <summary>
        /// Public and assignable. A property that has already cached a value keeps returning it
        /// even if this field is later replaced, while a property still at null will read from the
        /// new array.
        /// </summary>
        public System.Collections.BitArray bits;

        /// <summary>
        /// Null in a backing field means either never read or not present in the array. Only a
        /// successful read is stored, so a missing bit is rechecked on every call while a present
        /// one is read once.
        /// </summary>
        private bool? _BSSCoexistenceManagementSupport_20_40;
        private bool? _ExtendedChannelSwitching;
        private bool? _PSMPCapability;
        private bool? _SPSMPSupport;
        private bool? _Event;
        private bool? _Diagnostics;
        private bool? _MulticastDiagnostics;
        private bool? _LocationTracking;
        private bool? _FMS;
        private bool? _ProxyARPService;
        private bool? _CollocatedInterferenceReporting;
        private bool? _CivicLocation;
        private bool? _GeospatialLocation;
        private bool? _TFS;
        private bool? _WNMSleepMode;
        private bool? _TIMBroadcast;
        private bool? _BSSTransition;
        private bool? _QoSTrafficCapability;
        private bool? _ACStationCount;
        private bool? _MultipleBSSID;
        private bool? _TimingMeasurement;
        private bool? _ChannelUsage;
        private bool? _SSIDList;
        private bool? _DMS;
        private bool? _UTCTSFOffset;
        private bool? _TPUBufferSTASupport;
        private bool? _TDLSPeerPSMSupport;
        private bool? _TDLSchannelswitching;
        private bool? _Interworking;
        private bool? _QoSMap;
        private bool? _EBR;
        private bool? _SSPNInterface;
        private bool? _MSGCFCapability;
        private bool? _TDLSSupport;
        private bool? _TDLSProhibited;
        private bool? _TDLSChannelSwitchingProhibited;
        private bool? _RejectUnadmittedFrame;
        /// <summary>
        /// Holds a three-bit value, not a flag; stays null until indexes 41, 42 and 43 all exist.
        /// </summary>
        private int? _ServiceIntervalGranularity;
        private bool? _IdentifierLocation;
        private bool? _UAPSDCoexistence;
        private bool? _WNMNotification;
        private bool? _QABCapability;
        private bool? _UTF8SSID;
        private bool? _QMFActivated;
        private bool? _QMFReconfigurationActivated;
        private bool? _RobustAVStreaming;
        private bool? _AdvancedGCR;
        private bool? _MeshGCR;
        private bool? _SCS;
        private bool? _QLoadReport;
        private bool? _AlternateEDCA;
        private bool? _UnprotectedTXOPNegotiation;
        private bool? _ProtectedTXOPNegotiation;
        private bool? _ProtectedQLoadReport;
        private bool? _TDLSWiderBandwidth;
        private bool? _OperatingModeNotification;
        /// <summary>
        /// Two-bit value taken from indexes 63 and 64; stays null until the array has at least 65
        /// entries.
        /// </summary>
        private int? _MaxNumberOfMSDUsInAMSDU;
        private bool? _ChannelScheduleManagement;
        private bool? _GeodatabaseInbandEnablingSignal;
        private bool? _NetworkChannelControl;
        private bool? _WhiteSpaceMap;
        private bool? _ChannelAvailabilityQuery;
        private bool? _FineTimingMeasurementResponder;
        private bool? _FineTimingMeasurementInitiator;
        private bool? _ExtendedSpectrumManagementCapable;
        private bool? _FutureChannelGuidance;

        /// <summary>
        /// All conversion happens here; the properties only index the resulting array. If the
        /// conversion yields an empty array, every property returns null, since each guard needs
        /// Length to exceed the index it reads.
        /// </summary>
        public ieee80211_extended_capabilities (InformationElements.InformationElement ie)
        {
            Information_Element = ie;

            bits = WlanHelpers.ToBitArray(Information_Element.ItsData);
        }

        /// <summary>
        /// Index 0. Every property below repeats these steps: test the cache, check the index
        /// against bits.Length, read and store on success, then return the cache, which is still
        /// null when the array is too short.
        /// </summary>
        public bool? BSSCoexistenceManagementSupport_20_40
        {
            get
            {
                // HasValue, not the flag itself, decides whether to read, so a cached false is
                // returned as is instead of being read again.
                if (!_BSSCoexistenceManagementSupport_20_40.HasValue)
                {
                    var from = 0;
                    // Strictly greater, because a valid index must be below Length: index 0 needs
                    // one entry and index 7 needs eight. Relaxing it to >= would let the BitArray
                    // indexer throw ArgumentOutOfRangeException on the boundary.
                    if (bits.Length > from)
                    {
                        _BSSCoexistenceManagementSupport_20_40 = bits[from];
                    };
                };

                // Returns the backing field, so after the first successful read later calls never
                // touch bits.
                return _BSSCoexistenceManagementSupport_20_40;
            }
        }

        /// <summary>
        /// Index 2; index 1, between this flag and the previous one, is not exposed by any
        /// property. Needs at least 3 entries.
        /// </summary>
        public bool? ExtendedChannelSwitching
        {
            get
            {
                if (!_ExtendedChannelSwitching.HasValue)
                {
                    var from = 2;
                    if (bits.Length > from)
                    {
                        _ExtendedChannelSwitching = bits[from];
                    };
                };

                return _ExtendedChannelSwitching;
            }
        }

        /// <summary>
        /// Index 4, with index 3 skipped; an array of 4 entries returns null here.
        /// </summary>
        public bool? PSMPCapability
        {
            get
            {
                if (!_PSMPCapability.HasValue)
                {
                    var from = 4;
                    if (bits.Length > from)
                    {
                        _PSMPCapability = bits[from];
                    };
                };

                return _PSMPCapability;
            }
        }

        /// <summary>
        /// Index 6; index 5 is skipped, and index 7 follows directly in Event.
        /// </summary>
        public bool? SPSMPSupport
        {
            get
            {
                if (!_SPSMPSupport.HasValue)
                {
                    var from = 6;
                    if (bits.Length > from)
                    {
                        _SPSMPSupport = bits[from];
                    };
                };

                return _SPSMPSupport;
            }
        }

        /// <summary>
        /// Index 7. If the conversion gives eight entries per data byte, a one-byte element ends
        /// here: Length is 8, so 8 &gt; 7 passes, while every later property fails its guard and
        /// returns null.
        /// </summary>
        public bool? Event
        {
            get
            {
                if (!_Event.HasValue)
                {
                    var from = 7;
                    if (bits.Length > from)
                    {
                        _Event = bits[from];
                    };
                };

                return _Event;
            }
        }

        /// <summary>
        /// Index 8, the first flag beyond an eight-entry array: with Length 8 the test 8 &gt; 8
        /// fails and the result is null.
        /// </summary>
        public bool? Diagnostics
        {
            get
            {
                if (!_Diagnostics.HasValue)
                {
                    var from = 8;
                    if (bits.Length > from)
                    {
                        _Diagnostics = bits[from];
                    };
                };

                return _Diagnostics;
            }
        }

        public bool? MulticastDiagnostics
        {
            get
            {
                if (!_MulticastDiagnostics.HasValue)
                {
                    var from = 9;
                    if (bits.Length > from)
                    {
                        _MulticastDiagnostics = bits[from];
                    };
                };

                return _MulticastDiagnostics;
            }
        }

        /// <summary>
        /// Index 10. From index 8 through 34 each index has exactly one flag, so these getters
        /// differ only in the number assigned to from.
        /// </summary>
        public bool? LocationTracking
        {
            get
            {
                if (!_LocationTracking.HasValue)
                {
                    var from = 10;
                    if (bits.Length > from)
                    {
                        _LocationTracking = bits[from];
                    };
                };

                return _LocationTracking;
            }
        }

        /// <summary>
        /// Index 11. As with every flag getter, a true or false read from the array is cached for
        /// good but a null is not, so a caller can see null first and a value later only if bits is
        /// replaced in between.
        /// </summary>
        public bool? FMS
        {
            get
            {
                if (!_FMS.HasValue)
                {
                    var from = 11;
                    if (bits.Length > from)
                    {
                        _FMS = bits[from];
                    };
                };

                return _FMS;
            }
        }

        public bool? ProxyARPService
        {
            get
            {
                if (!_ProxyARPService.HasValue)
                {
                    var from = 12;
                    if (bits.Length > from)
                    {
                        _ProxyARPService = bits[from];
                    };
                };

                return _ProxyARPService;
            }
        }

        /// <summary>
        /// Index 13. No getter depends on another, so they can be read in any order and each caches
        /// on its own.
        /// </summary>
        public bool? CollocatedInterferenceReporting
        {
            get
            {
                if (!_CollocatedInterferenceReporting.HasValue)
                {
                    var from = 13;
                    if (bits.Length > from)
                    {
                        _CollocatedInterferenceReporting = bits[from];
                    };
                };

                return _CollocatedInterferenceReporting;
            }
        }

        public bool? CivicLocation
        {
            get
            {
                if (!_CivicLocation.HasValue)
                {
                    var from = 14;
                    if (bits.Length > from)
                    {
                        _CivicLocation = bits[from];
                    };
                };

                return _CivicLocation;
            }
        }

        /// <summary>
        /// Index 15, the last one an array of 16 entries can answer; TFS at 16 needs 17.
        /// </summary>
        public bool? GeospatialLocation
        {
            get
            {
                if (!_GeospatialLocation.HasValue)
                {
                    var from = 15;
                    if (bits.Length > from)
                    {
                        _GeospatialLocation = bits[from];
                    };
                };

                return _GeospatialLocation;
            }
        }

        /// <summary>
        /// Index 16; needs a Length of 17 or more, which under eight entries per byte means a third
        /// data byte.
        /// </summary>
        public bool? TFS
        {
            get
            {
                if (!_TFS.HasValue)
                {
                    var from = 16;
                    if (bits.Length > from)
                    {
                        _TFS = bits[from];
                    };
                };

                return _TFS;
            }
        }

        /// <summary>
        /// Index 17; the value is the array entry itself, with no inversion or masking.
        /// </summary>
        public bool? WNMSleepMode
        {
            get
            {
                if (!_WNMSleepMode.HasValue)
                {
                    var from = 17;
                    if (bits.Length > from)
                    {
                        _WNMSleepMode = bits[from];
                    };
                };

                return _WNMSleepMode;
            }
        }

        public bool? TIMBroadcast
        {
            get
            {
                if (!_TIMBroadcast.HasValue)
                {
                    var from = 18;
                    if (bits.Length > from)
                    {
                        _TIMBroadcast = bits[from];
                    };
                };

                return _TIMBroadcast;
            }
        }

        /// <summary>
        /// Index 19; an array of 19 entries or fewer leaves this null.
        /// </summary>
        public bool? BSSTransition
        {
            get
            {
                if (!_BSSTransition.HasValue)
                {
                    var from = 19;
                    if (bits.Length > from)
                    {
                        _BSSTransition = bits[from];
                    };
                };

                return _BSSTransition;
            }
        }

        public bool? QoSTrafficCapability
        {
            get
            {
                if (!_QoSTrafficCapability.HasValue)
                {
                    var from = 20;
                    if (bits.Length > from)
                    {
                        _QoSTrafficCapability = bits[from];
                    };
                };

                return _QoSTrafficCapability;
            }
        }

        public bool? ACStationCount
        {
            get
            {
                if (!_ACStationCount.HasValue)
                {
                    var from = 21;
                    if (bits.Length > from)
                    {
                        _ACStationCount = bits[from];
                    };
                };

                return _ACStationCount;
            }
        }

        /// <summary>
        /// Index 22; reads only its own entry, so a neighbouring flag being absent or false has no
        /// effect on it.
        /// </summary>
        public bool? MultipleBSSID
        {
            get
            {
                if (!_MultipleBSSID.HasValue)
                {
                    var from = 22;
                    if (bits.Length > from)
                    {
                        _MultipleBSSID = bits[from];
                    };
                };

                return _MultipleBSSID;
            }
        }

        /// <summary>
        /// Index 23, the last index of the third eight-entry group; needs Length 24.
        /// </summary>
        public bool? TimingMeasurement
        {
            get
            {
                if (!_TimingMeasurement.HasValue)
                {
                    var from = 23;
                    if (bits.Length > from)
                    {
                        _TimingMeasurement = bits[from];
                    };
                };

                return _TimingMeasurement;
            }
        }

        /// <summary>
        /// Index 24, first of the fourth group of eight if the array holds eight entries per byte.
        /// </summary>
        public bool? ChannelUsage
        {
            get
            {
                if (!_ChannelUsage.HasValue)
                {
                    var from = 24;
                    if (bits.Length > from)
                    {
                        _ChannelUsage = bits[from];
                    };
                };

                return _ChannelUsage;
            }
        }

        public bool? SSIDList
        {
            get
            {
                if (!_SSIDList.HasValue)
                {
                    var from = 25;
                    if (bits.Length > from)
                    {
                        _SSIDList = bits[from];
                    };
                };

                return _SSIDList;
            }
        }

        public bool? DMS
        {
            get
            {
                if (!_DMS.HasValue)
                {
                    var from = 26;
                    if (bits.Length > from)
                    {
                        _DMS = bits[from];
                    };
                };

                return _DMS;
            }
        }

        /// <summary>
        /// Index 27; null for arrays of 27 entries or fewer.
        /// </summary>
        public bool? UTCTSFOffset
        {
            get
            {
                if (!_UTCTSFOffset.HasValue)
                {
                    var from = 27;
                    if (bits.Length > from)
                    {
                        _UTCTSFOffset = bits[from];
                    };
                };

                return _UTCTSFOffset;
            }
        }

        public bool? TPUBufferSTASupport
        {
            get
            {
                if (!_TPUBufferSTASupport.HasValue)
                {
                    var from = 28;
                    if (bits.Length > from)
                    {
                        _TPUBufferSTASupport = bits[from];
                    };
                };

                return _TPUBufferSTASupport;
            }
        }

        /// <summary>
        /// Index 29; needs at least 30 entries.
        /// </summary>
        public bool? TDLSPeerPSMSupport
        {
            get
            {
                if (!_TDLSPeerPSMSupport.HasValue)
                {
                    var from = 29;
                    if (bits.Length > from)
                    {
                        _TDLSPeerPSMSupport = bits[from];
                    };
                };

                return _TDLSPeerPSMSupport;
            }
        }

        public bool? TDLSchannelswitching
        {
            get
            {
                if (!_TDLSchannelswitching.HasValue)
                {
                    var from = 30;
                    if (bits.Length > from)
                    {
                        _TDLSchannelswitching = bits[from];
                    };
                };

                return _TDLSchannelswitching;
            }
        }

        /// <summary>
        /// Index 31. With eight entries per byte, a four-byte element answers this and returns null
        /// for QoSMap at 32.
        /// </summary>
        public bool? Interworking
        {
            get
            {
                if (!_Interworking.HasValue)
                {
                    var from = 31;
                    if (bits.Length > from)
                    {
                        _Interworking = bits[from];
                    };
                };

                return _Interworking;
            }
        }

        /// <summary>
        /// Index 32, opening the fifth eight-entry group; Length must be 33 or more.
        /// </summary>
        public bool? QoSMap
        {
            get
            {
                if (!_QoSMap.HasValue)
                {
                    var from = 32;
                    if (bits.Length > from)
                    {
                        _QoSMap = bits[from];
                    };
                };

                return _QoSMap;
            }
        }

        public bool? EBR
        {
            get
            {
                if (!_EBR.HasValue)
                {
                    var from = 33;
                    if (bits.Length > from)
                    {
                        _EBR = bits[from];
                    };
                };

                return _EBR;
            }
        }

        /// <summary>
        /// Index 34; index 35 is skipped, so MSGCFCapability below reads 36.
        /// </summary>
        public bool? SSPNInterface
        {
            get
            {
                if (!_SSPNInterface.HasValue)
                {
                    var from = 34;
                    if (bits.Length > from)
                    {
                        _SSPNInterface = bits[from];
                    };
                };

                return _SSPNInterface;
            }
        }

        public bool? MSGCFCapability
        {
            get
            {
                if (!_MSGCFCapability.HasValue)
                {
                    var from = 36;
                    if (bits.Length > from)
                    {
                        _MSGCFCapability = bits[from];
                    };
                };

                return _MSGCFCapability;
            }
        }

        /// <summary>
        /// Index 37. This and TDLSProhibited at 38 are separate entries read independently, so this
        /// class will report both as true if both bits are set.
        /// </summary>
        public bool? TDLSSupport
        {
            get
            {
                if (!_TDLSSupport.HasValue)
                {
                    var from = 37;
                    if (bits.Length > from)
                    {
                        _TDLSSupport = bits[from];
                    };
                };

                return _TDLSSupport;
            }
        }

        public bool? TDLSProhibited
        {
            get
            {
                if (!_TDLSProhibited.HasValue)
                {
                    var from = 38;
                    if (bits.Length > from)
                    {
                        _TDLSProhibited = bits[from];
                    };
                };

                return _TDLSProhibited;
            }
        }

        /// <summary>
        /// Index 39; needs Length 40.
        /// </summary>
        public bool? TDLSChannelSwitchingProhibited
        {
            get
            {
                if (!_TDLSChannelSwitchingProhibited.HasValue)
                {
                    var from = 39;
                    if (bits.Length > from)
                    {
                        _TDLSChannelSwitchingProhibited = bits[from];
                    };
                };

                return _TDLSChannelSwitchingProhibited;
            }
        }

        /// <summary>
        /// Index 40, the last single flag before the three-bit field at 41.
        /// </summary>
        public bool? RejectUnadmittedFrame
        {
            get
            {
                if (!_RejectUnadmittedFrame.HasValue)
                {
                    var from = 40;
                    if (bits.Length > from)
                    {
                        _RejectUnadmittedFrame = bits[from];
                    };
                };

                return _RejectUnadmittedFrame;
            }
        }

        /// <summary>
        /// Three-bit field at 41 to 43. The guard is all or nothing: Length 44 passes (41 + 3 = 44)
        /// and BitsToFirstByte combines the three bits, while Length 43 or 42 returns null even
        /// though index 41 exists.
        /// </summary>
        public int? ServiceIntervalGranularity
        {
            get
            {
                if (!_ServiceIntervalGranularity.HasValue)
                {
                    var from = 41;
                    var length = 3;
                    // Uses >= with from + length because the last index read is from + length - 1,
                    // here 43, which is valid only when Length is at least 44.
                    if (bits.Length >= from + length)
                    {
                        // Stored exactly as the helper returns it; no range check or mapping of
                        // the combined value happens here.
                        _ServiceIntervalGranularity = WlanHelpers.BitsToFirstByte(bits, from, length);
                    };
                };

                return _ServiceIntervalGranularity;
            }
        }

        /// <summary>
        /// Index 44, directly after the three-bit field, so single flags resume with no gap.
        /// </summary>
        public bool? IdentifierLocation
        {
            get
            {
                if (!_IdentifierLocation.HasValue)
                {
                    var from = 44;
                    if (bits.Length > from)
                    {
                        _IdentifierLocation = bits[from];
                    };
                };

                return _IdentifierLocation;
            }
        }

        public bool? UAPSDCoexistence
        {
            get
            {
                if (!_UAPSDCoexistence.HasValue)
                {
                    var from = 45;
                    if (bits.Length > from)
                    {
                        _UAPSDCoexistence = bits[from];
                    };
                };

                return _UAPSDCoexistence;
            }
        }

        /// <summary>
        /// Index 46; needs at least 47 entries.
        /// </summary>
        public bool? WNMNotification
        {
            get
            {
                if (!_WNMNotification.HasValue)
                {
                    var from = 46;
                    if (bits.Length > from)
                    {
                        _WNMNotification = bits[from];
                    };
                };

                return _WNMNotification;
            }
        }

        public bool? QABCapability
        {
            get
            {
                if (!_QABCapability.HasValue)
                {
                    var from = 47;
                    if (bits.Length > from)
                    {
                        _QABCapability = bits[from];
                    };
                };

                return _QABCapability;
            }
        }

        /// <summary>
        /// Index 48, start of the seventh eight-entry group; needs Length 49.
        /// </summary>
        public bool? UTF8SSID
        {
            get
            {
                if (!_UTF8SSID.HasValue)
                {
                    var from = 48;
                    if (bits.Length > from)
                    {
                        _UTF8SSID = bits[from];
                    };
                };

                return _UTF8SSID;
            }
        }

        public bool? QMFActivated
        {
            get
            {
                if (!_QMFActivated.HasValue)
                {
                    var from = 49;
                    if (bits.Length > from)
                    {
                        _QMFActivated = bits[from];
                    };
                };

                return _QMFActivated;
            }
        }

        public bool? QMFReconfigurationActivated
        {
            get
            {
                if (!_QMFReconfigurationActivated.HasValue)
                {
                    var from = 50;
                    if (bits.Length > from)
                    {
                        _QMFReconfigurationActivated = bits[from];
                    };
                };

                return _QMFReconfigurationActivated;
            }
        }

        public bool? RobustAVStreaming
        {
            get
            {
                if (!_RobustAVStreaming.HasValue)
                {
                    var from = 51;
                    if (bits.Length > from)
                    {
                        _RobustAVStreaming = bits[from];
                    };
                };

                return _RobustAVStreaming;
            }
        }

        public bool? AdvancedGCR
        {
            get
            {
                if (!_AdvancedGCR.HasValue)
                {
                    var from = 52;
                    if (bits.Length > from)
                    {
                        _AdvancedGCR = bits[from];
                    };
                };

                return _AdvancedGCR;
            }
        }

        public bool? MeshGCR
        {
            get
            {
                if (!_MeshGCR.HasValue)
                {
                    var from = 53;
                    if (bits.Length > from)
                    {
                        _MeshGCR = bits[from];
                    };
                };

                return _MeshGCR;
            }
        }

        /// <summary>
        /// Index 54; needs Length 55.
        /// </summary>
        public bool? SCS
        {
            get
            {
                if (!_SCS.HasValue)
                {
                    var from = 54;
                    if (bits.Length > from)
                    {
                        _SCS = bits[from];
                    };
                };

                return _SCS;
            }
        }

        public bool? QLoadReport
        {
            get
            {
                if (!_QLoadReport.HasValue)
                {
                    var from = 55;
                    if (bits.Length > from)
                    {
                        _QLoadReport = bits[from];
                    };
                };

                return _QLoadReport;
            }
        }

        public bool? AlternateEDCA
        {
            get
            {
                if (!_AlternateEDCA.HasValue)
                {
                    var from = 56;
                    if (bits.Length > from)
                    {
                        _AlternateEDCA = bits[from];
                    };
                };

                return _AlternateEDCA;
            }
        }

        /// <summary>
        /// Index 57; it and ProtectedTXOPNegotiation at 58 are read independently of each other.
        /// </summary>
        public bool? UnprotectedTXOPNegotiation
        {
            get
            {
                if (!_UnprotectedTXOPNegotiation.HasValue)
                {
                    var from = 57;
                    if (bits.Length > from)
                    {
                        _UnprotectedTXOPNegotiation = bits[from];
                    };
                };

                return _UnprotectedTXOPNegotiation;
            }
        }

        public bool? ProtectedTXOPNegotiation
        {
            get
            {
                if (!_ProtectedTXOPNegotiation.HasValue)
                {
                    var from = 58;
                    if (bits.Length > from)
                    {
                        _ProtectedTXOPNegotiation = bits[from];
                    };
                };

                return _ProtectedTXOPNegotiation;
            }
        }

        /// <summary>
        /// Index 60; index 59 is skipped, leaving 58 as ProtectedTXOPNegotiation's bit.
        /// </summary>
        public bool? ProtectedQLoadReport
        {
            get
            {
                if (!_ProtectedQLoadReport.HasValue)
                {
                    var from = 60;
                    if (bits.Length > from)
                    {
                        _ProtectedQLoadReport = bits[from];
                    };
                };

                return _ProtectedQLoadReport;
            }
        }

        public bool? TDLSWiderBandwidth
        {
            get
            {
                if (!_TDLSWiderBandwidth.HasValue)
                {
                    var from = 61;
                    if (bits.Length > from)
                    {
                        _TDLSWiderBandwidth = bits[from];
                    };
                };

                return _TDLSWiderBandwidth;
            }
        }

        /// <summary>
        /// Index 62, the last flag before the two-bit field that starts at 63.
        /// </summary>
        public bool? OperatingModeNotification
        {
            get
            {
                if (!_OperatingModeNotification.HasValue)
                {
                    var from = 62;
                    if (bits.Length > from)
                    {
                        _OperatingModeNotification = bits[from];
                    };
                };

                return _OperatingModeNotification;
            }
        }

        /// <summary>
        /// Two-bit field at 63 and 64. Under eight entries per byte these sit in different data
        /// bytes, so the element needs at least nine bytes for this to be non-null; Length 64 is
        /// not enough, since 63 + 2 = 65.
        /// </summary>
        public int? MaxNumberOfMSDUsInAMSDU
        {
            get
            {
                if (!_MaxNumberOfMSDUsInAMSDU.HasValue)
                {
                    var from = 63;
                    var length = 2;
                    // Same all-or-nothing guard as ServiceIntervalGranularity: index 63 alone
                    // being present still yields null.
                    if (bits.Length >= from + length)
                    {
                        _MaxNumberOfMSDUsInAMSDU = WlanHelpers.BitsToFirstByte(bits, from, length);
                    };
                };

                return _MaxNumberOfMSDUsInAMSDU;
            }
        }

        /// <summary>
        /// Index 65, first flag after the two-bit field.
        /// </summary>
        public bool? ChannelScheduleManagement
        {
            get
            {
                if (!_ChannelScheduleManagement.HasValue)
                {
                    var from = 65;
                    if (bits.Length > from)
                    {
                        _ChannelScheduleManagement = bits[from];
                    };
                };

                return _ChannelScheduleManagement;
            }
        }

        public bool? GeodatabaseInbandEnablingSignal
        {
            get
            {
                if (!_GeodatabaseInbandEnablingSignal.HasValue)
                {
                    var from = 66;
                    if (bits.Length > from)
                    {
                        _GeodatabaseInbandEnablingSignal = bits[from];
                    };
                };

                return _GeodatabaseInbandEnablingSignal;
            }
        }

        /// <summary>
        /// Index 67; needs Length 68.
        /// </summary>
        public bool? NetworkChannelControl
        {
            get
            {
                if (!_NetworkChannelControl.HasValue)
                {
                    var from = 67;
                    if (bits.Length > from)
                    {
                        _NetworkChannelControl = bits[from];
                    };
                };

                return _NetworkChannelControl;
            }
        }

        public bool? WhiteSpaceMap
        {
            get
            {
                if (!_WhiteSpaceMap.HasValue)
                {
                    var from = 68;
                    if (bits.Length > from)
                    {
                        _WhiteSpaceMap = bits[from];
                    };
                };

                return _WhiteSpaceMap;
            }
        }

        /// <summary>
        /// Index 69; needs Length 70.
        /// </summary>
        public bool? ChannelAvailabilityQuery
        {
            get
            {
                if (!_ChannelAvailabilityQuery.HasValue)
                {
                    var from = 69;
                    if (bits.Length > from)
                    {
                        _ChannelAvailabilityQuery = bits[from];
                    };
                };

                return _ChannelAvailabilityQuery;
            }
        }

        public bool? FineTimingMeasurementResponder
        {
            get
            {
                if (!_FineTimingMeasurementResponder.HasValue)
                {
                    var from = 70;
                    if (bits.Length > from)
                    {
                        _FineTimingMeasurementResponder = bits[from];
                    };
                };

                return _FineTimingMeasurementResponder;
            }
        }

        /// <summary>
        /// Index 71; needs at least 72 entries, which under eight per byte is a full nine-byte
        /// element.
        /// </summary>
        public bool? FineTimingMeasurementInitiator
        {
            get
            {
                if (!_FineTimingMeasurementInitiator.HasValue)
                {
                    var from = 71;
                    if (bits.Length > from)
                    {
                        _FineTimingMeasurementInitiator = bits[from];
                    };
                };

                return _FineTimingMeasurementInitiator;
            }
        }

        /// <summary>
        /// Index 73; index 72 is skipped.
        /// </summary>
        public bool? ExtendedSpectrumManagementCapable
        {
            get
            {
                if (!_ExtendedSpectrumManagementCapable.HasValue)
                {
                    var from = 73;
                    if (bits.Length > from)
                    {
                        _ExtendedSpectrumManagementCapable = bits[from];
                    };
                };

                return _ExtendedSpectrumManagementCapable;
            }
        }

        /// <summary>
        /// Index 74, the highest one read. It needs Length 75, so with eight entries per byte a
        /// ten-byte element answers every property and any extra bytes are ignored.
        /// </summary>
        public bool? FutureChannelGuidance
        {
            get
            {
                if (!_FutureChannelGuidance.HasValue)
                {
                    var from = 74;
                    if (bits.Length > from)
                    {
                        _FutureChannelGuidance = bits[from];
                    };
                };

                return _FutureChannelGuidance;
            }
        }
    }
}
