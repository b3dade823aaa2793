/*
 * Holds the shared state of the static partial class ElementTreeBuilder: integer fields, text
 * fields, and lookup tables that map an int, a byte or a bool key to a string. None of these
 * declarations has an initializer, so every string and Dictionary field is null and every int is 0
 * until code assigns it. Any lookup through a table must therefore run after that table is
 * assigned, because indexing a null reference throws NullReferenceException. All fields are static
 * and none is readonly, so the whole program shares one copy of each, and any code with access can
 * replace a value or a whole table.
 */
using System.Collections.Generic;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Private members are visible to every partial declaration of ElementTreeBuilder but to
    /// nothing outside it. While this string is null, concatenation treats it as empty text, so "x"
    /// + LogSource yields "x" rather than throwing.
    /// </summary>
    private static string LogSource;

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a key that has no entry. TryGetValue
    /// instead returns false and sets its out string to null, so a caller that needs a fallback
    /// name for an unlisted number has to use TryGetValue or ContainsKey.
    /// </summary>
    public static Dictionary<int, string> ElementNumberNames;

    /// <summary>
    /// A 0 read from this field cannot be told apart from a 0 that was assigned on purpose, because
    /// the language already gives an unassigned static int the value 0.
    /// </summary>
    public static int Value003;

    /// <summary>
    /// Integer arithmetic in C# is unchecked by default. If an id is formed by adding an offset to
    /// BaseId, a sum past int.MaxValue wraps around to a negative number instead of throwing:
    /// int.MaxValue + 1 gives int.MinValue.
    /// </summary>
    public static int BaseId;

    public static int BaseId2;

    /// <summary>
    /// A byte key limits this table to at most 256 entries, keyed 0 through 255. An int value has
    /// to be cast to byte before the lookup, and an unchecked cast keeps only the low eight bits:
    /// 300 becomes 44, which would find the entry for 44.
    /// </summary>
    public static Dictionary<byte, string> ByteTable006;

    public static Dictionary<byte, string> ByteTable007;

    /// <summary>
    /// A byte or ushort widens to int without a cast, so byte 0x2A looks up key 42 here. A signed
    /// sbyte is sign-extended instead: sbyte -1 becomes int -1, not 255, and misses an entry stored
    /// under 255.
    /// </summary>
    public static Dictionary<int, string> IntTable008;

    public static Dictionary<int, string> IntTable009;

    public static Dictionary<int, string> IntTable010;

    public static Dictionary<int, string> IntTable011;

    public static Dictionary<int, string> IntTable012;

    /// <summary>
    /// Filling a table with Add throws ArgumentException when the key is already present. Assigning
    /// through the indexer, as in table[k] = s, silently replaces the earlier string, so a
    /// duplicate key keeps only the last name written.
    /// </summary>
    public static Dictionary<int, string> FirstGroupNames;

    public static Dictionary<int, string> IntTable014;

    public static Dictionary<int, string> IntTable015;

    public static Dictionary<int, string> FourthGroupNames;

    public static Dictionary<int, string> FifthGroupNames;

    public static Dictionary<int, string> IntTable018;

    /// <summary>
    /// A bool-keyed Dictionary holds at most two entries. To key it from a bit, the bool must come
    /// from a test such as (v &amp; 4) != 0; for v = 5 that test yields true, and for v = 3 it
    /// yields false.
    /// </summary>
    public static Dictionary<bool, string> BoolValueNames;

    public static Dictionary<int, string> IntTable020;

    /// <summary>
    /// Enumerating a Dictionary does not promise insertion order or key order. Any output that
    /// lists every name from these tables and needs a stable order has to sort the keys first.
    /// </summary>
    public static Dictionary<int, string> ExtraValueNamesA;

    public static Dictionary<int, string> ExtraValueNamesB;

    public static Dictionary<int, string> ExtraValueNamesC;

    public static Dictionary<int, string> ExtraValueNamesD;

    public static Dictionary<int, string> ExtraValueNamesE;

    public static Dictionary<int, string> ExtraValueNamesF;

    public static Dictionary<int, string> FlagGroupNames;

    public static Dictionary<int, string> IntTable028;

    public static Dictionary<int, string> IntTable029;

    public static Dictionary<int, string> IntTable030;

    public static Dictionary<int, string> IntTable031;

    public static Dictionary<int, string> BitPairNames;

    public static Dictionary<int, string> BitIndexNames;

    public static Dictionary<int, string> IntTable034;

    /// <summary>
    /// Because this field is public and not readonly, code outside the class can replace the table
    /// reference or add and remove entries. An entry added by one caller then shows up in every
    /// later lookup by any other caller.
    /// </summary>
    public static Dictionary<int, string> ChannelTypeNames;

    /// <summary>
    /// These ints, Value036 through Value051, are not const, so they cannot appear as case labels
    /// in a switch statement. Any comparison against them has to use if statements or a switch
    /// pattern with a when clause.
    /// </summary>
    public static int Value036;

    public static int Value037;

    public static int Value038;

    public static int Value039;

    public static int Value040;

    public static int Value041;

    public static int Value042;

    public static int Value043;

    public static int Value044;

    public static int Value045;

    public static int Value046;

    public static int Value047;

    public static int Value048;

    public static int Value049;

    public static int Value050;

    public static int Value051;

    /// <summary>
    /// Text052 through Text071 are private, so only code inside ElementTreeBuilder can assign them.
    /// Reading one that has not been assigned yields null, and calling a method such as Length on
    /// that null throws NullReferenceException.
    /// </summary>
    private static string Text052;

    private static string Text053;

    private static string Text054;

    private static string Text055;

    private static string Text056;

    private static string Text057;

    private static string Text058;

    private static string Text059;

    private static string Text060;

    private static string Text061;

    private static string Text062;

    private static string Text063;

    private static string Text064;

    private static string Text065;

    private static string Text066;

    private static string Text067;

    private static string Text068;

    private static string Text069;

    private static string Text070;

    private static string Text071;

    /// <summary>
    /// Private byte-keyed tables such as this one can be filled or changed only from within the
    /// class, which keeps every edit to their entries inside ElementTreeBuilder's own code.
    /// </summary>
    private static Dictionary<byte, string> ByteTable072;

    private static Dictionary<byte, string> ByteTable073;

    /// <summary>
    /// A lookup in a bool table throws KeyNotFoundException when only one of true and false has an
    /// entry and the other value is asked for. To map both outcomes of a flag, the table needs both
    /// keys.
    /// </summary>
    private static Dictionary<bool, string> FlagTable074;

    private static Dictionary<bool, string> FlagTable075;

    private static Dictionary<bool, string> FlagTable076;

    private static Dictionary<bool, string> FlagTable077;

    private static Dictionary<bool, string> FlagTable078;

    private static Dictionary<bool, string> FlagTable079;

    public static int Value080;

    public static int Value081;

    /// <summary>
    /// Until they are assigned, every one of these id fields is 0, so all of them compare equal to
    /// one another. A chain of comparisons against them would match the first one it tests before
    /// any ids are set.
    /// </summary>
    public static int TimestampFieldId;

    public static int BeaconPeriodFieldId;

    public static int CapabilityFieldId;

    /// <summary>
    /// Each of these ints is an independent field, so giving two of them the same value makes them
    /// indistinguishable to any code that compares an id against them. Nothing in the declarations
    /// ties one to another.
    /// </summary>
    public static int CapabilityBit0Id;

    public static int CapabilityBit1Id;

    public static int CapabilityBit2Id;

    public static int CapabilityBit4Id;

    public static int CapabilityBit5Id;

    public static int CapabilityBit6Id;

    public static int CapabilityBit7Id;

    public static int CapabilityBit8Id;

    public static int CapabilityBit10Id;

    public static int CapabilityBit11Id;

    public static int CapabilityBit12Id;

    public static int CapabilityBit13Id;

    public static int CapabilityBit14Id;

    public static int CapabilityBit15Id;

    /// <summary>
    /// These private label strings belong to the class alone. Each holds one reference, so
    /// assigning a new string replaces the whole label, and code that copied the old reference
    /// earlier keeps that old text.
    /// </summary>
    private static string BitZeroLabel;

    private static string BitOneLabel;

    private static string ChannelAgilityLabel;

    private static string SpectrumManagementLabel;

    private static string BitFourLabel;

    private static string BitFiveLabel;

    private static string ApsdLabel;

    private static string DsssOfdmLabel;

    private static string BitEightLabel;

    private static string ImmediateBlockAckLabel;

    private static string BitElevenLabel;

    private static string RadioMeasurementLabel;

    private static string ShortSlotTimeLabel;

    private static string HtInfoLabel;

    private static string ExtendedCapabilitiesLabel;

    /// <summary>
    /// A Dictionary permits many concurrent readers only while no thread modifies it. Filling or
    /// changing any of these tables has to finish before lookups begin on other threads.
    /// </summary>
    private static Dictionary<bool, string> FlagTable114;

    private static Dictionary<bool, string> FlagTable115;

    private static Dictionary<bool, string> FlagTable116;

    private static Dictionary<byte, string> ByteTable117;

    private static Dictionary<byte, string> ByteTable118;

    public static int Value119;

    /// <summary>
    /// Reading or writing an int field is atomic, but a read-modify-write such as TimNodeId++ is
    /// not. Two threads incrementing it at once can lose one of the updates unless they use
    /// Interlocked or a lock.
    /// </summary>
    public static int TimNodeId;

    /// <summary>
    /// C# strings are immutable, so a public string field can change only when the reference is
    /// replaced. Readers that have already taken the old reference keep seeing the old label after
    /// a reassignment.
    /// </summary>
    public static string DtimCountLabel;

    public static string DtimPeriodLabel;

    public static string Text123;

    public static string BitValueLabel;

    public static string BitmapByteLabel;

    public static string PartialBitmapLabel;

    /// <summary>
    /// If item ids are built as TripletIdBase plus an index, then while this field is still 0 those
    /// ids equal the bare index. For example, index 3 gives id 3.
    /// </summary>
    public static int TripletIdBase;

    public static Dictionary<byte, string> ByteTable128;

    public static string Text129;

    public static string StationCountLabel;

    public static string ChannelUtilizationLabel;

    public static string AdmissionCapacityLabel;

    public static string ExtendedLabel;

    public static string FirstByteLabel;

    public static string SecondByteLabel;

    public static string ShortFieldOneLabel;

    public static string ShortFieldTwoLabel;

    public static string ShortFieldThreeLabel;

    public static string ShortFieldFourLabel;

    /// <summary>
    /// ErpId is an int and ErpName a string with no link between them in these declarations.
    /// Changing one leaves the other exactly as it was.
    /// </summary>
    public static int ErpId;

    public static string ErpName;

    public static string NonErpPresentLabel;

    public static string Text143;

    public static string BarkerPreambleLabel;

    public static string ReservedOctetLabel;

    public static int Value146;

    /// <summary>
    /// These section ids are plain ints with no enforced ordering or uniqueness, and the language
    /// does not keep FirstSectionId below LastSectionId. Any order that code relies on comes only
    /// from the values assigned to them.
    /// </summary>
    public static int FirstSectionId;

    public static int SecondSectionId;

    public static int McsSetId;

    public static int FourthSectionId;

    public static int BeamingId;

    public static int LastSectionId;

    public static string FirstSectionName;

    public static string HtLdpcCodingLabel;

    public static string HtChannelWidthLabel;

    public static string HtSmPowerSaveLabel;

    public static string HtGreenfieldLabel;

    public static string HtShortGi20Label;

    public static string HtShortGi40Label;

    public static string HtTxStbcLabel;

    public static string HtRxStbcLabel;

    public static string HtDelayedBlockAckLabel;

    public static string HtMaxAmsduLabel;

    public static string HtDsssCckLabel;

    public static string HtPsmpLabel;

    public static string HtFortyMhzIntoleranceLabel;

    public static string HtLsigTxopLabel;

    /// <summary>
    /// A private bool table is replaced as a whole by assigning a new Dictionary. Lookups that
    /// already hold the previous instance continue to read from it.
    /// </summary>
    private static Dictionary<bool, string> FlagTable168;

    private static Dictionary<bool, string> FlagTable169;

    private static Dictionary<byte, string> ByteTable170;

    private static Dictionary<bool, string> FlagTable171;

    private static Dictionary<byte, string> ByteTable172;

    private static Dictionary<bool, string> FlagTable173;

    private static Dictionary<bool, string> FlagTable174;

    private static Dictionary<bool, string> FlagTable175;

    private static Dictionary<bool, string> FlagTable176;

    private static Dictionary<bool, string> FlagTable177;

    public static string SecondSectionName;

    public static string AmpduMaxLengthLabel;

    public static string AmpduDensityLabel;

    public static string AmpduReservedLabel;

    /// <summary>
    /// Byte keys make this table's key space 0 through 255. Comparing a byte key with an int
    /// literal works through widening, but storing an int in the table requires an explicit byte
    /// cast.
    /// </summary>
    private static Dictionary<byte, string> AmpduDensityValues;

    public static string FourthSectionName;

    public static string ExtCoexistenceLabel;

    public static string ExtBssTransitionLabel;

    public static string ExtMulticastLabel;

    public static string ExtQosMapLabel;

    public static string ExtInterworkingLabel;

    private static Dictionary<byte, string> ByteTable189;

    private static Dictionary<byte, string> ByteTable190;

    public static string BeamingName;

    public static string McsBit0Label;

    public static string McsBit1Label;

    public static string McsBit2Label;

    public static string McsBit3Label;

    public static string McsBit4Label;

    public static string McsBit5Label;

    public static string McsBit6Label;

    public static string McsBit8Label;

    public static string McsBit9Label;

    public static string McsBit10Label;

    public static string McsBit11Label;

    public static string McsBit13Label;

    public static string McsBit15Label;

    public static string McsBit17Label;

    public static string McsBit19Label;

    public static string McsBit21Label;

    public static string McsBit23Label;

    public static string McsBit25Label;

    public static string McsBit27Label;

    public static string McsBit29Label;

    /// <summary>
    /// ByteTable212 through ByteTable217 are six separate Dictionary instances once assigned. An
    /// entry added to one does not appear in any of the others.
    /// </summary>
    private static Dictionary<byte, string> ByteTable212;

    private static Dictionary<byte, string> ByteTable213;

    private static Dictionary<byte, string> ByteTable214;

    private static Dictionary<byte, string> ByteTable215;

    private static Dictionary<byte, string> ByteTable216;

    private static Dictionary<byte, string> ByteTable217;

    public static string LastSectionName;

    public static string ExtFlag0Label;

    public static string ExtFlag1Label;

    public static string ExtFlag2Label;

    public static string ExtFlag3Label;

    public static string ExtFlag4Label;

    public static string ExtFlag5Label;

    public static string ExtFlag6Label;

    public static string ExtFlag7Label;

    public static string Text227;

    public static string Text228;

    public static string Text229;

    public static string PairwiseCountLabel;

    public static string AkmCountLabel;

    /// <summary>
    /// Looking a key up with ContainsKey and then the indexer performs two hash lookups, while
    /// TryGetValue does it in one. Both give the same answer as long as no other thread changes the
    /// table between the two calls.
    /// </summary>
    private static Dictionary<int, string> CipherSuiteNames;

    private static Dictionary<int, string> AkmSuiteNames;

    /// <summary>
    /// GroupCipherId, PairwiseListId and AkmListId are separate ints. Before assignment all three
    /// are 0 and compare equal to one another.
    /// </summary>
    public static int GroupCipherId;

    public static string GroupCipherName;

    public static string GroupCipherTypeLabel;

    public static string GroupCipherLabel;

    public static int PairwiseListId;

    public static string PairwiseListName;

    public static string PairwiseItemName;

    public static string SuiteTypeLabel;

    public static string SuiteCipherLabel;

    public static int AkmListId;

    public static string AkmListName;

    public static string AkmItemName;

    public static string Text246;

    public static string Text247;

    public static int RsnCapabilitiesId;

    public static string RsnCapabilitiesName;

    public static string PreAuthenticationLabel;

    public static string NoPairwiseLabel;

    public static string PtksaReplayLabel;

    public static string GtksaReplayLabel;

    public static string MfpCapableLabel;

    public static string MfpRequiredLabel;

    public static string PeerKeyLabel;

    public static string SspnInterfaceLabel;

    /// <summary>
    /// The value side of these tables is string, so an entry can be stored with a null value. A
    /// lookup then succeeds and returns null rather than throwing.
    /// </summary>
    private static Dictionary<bool, string> FlagTable258;

    private static Dictionary<bool, string> FlagTable259;

    private static Dictionary<byte, string> ByteTable260;

    public static string FirstByteLabel2;

    public static string ByteLabel;

    public static string MobilityDomainIdLabel;

    public static string FtCapabilityLabel;

    public static string FtOverDsLabel;

    public static string ResourceRequestLabel;

    public static string DataPrefixLabel;

    public static string Text268;

    public static int OperationInfoId;

    public static string OperationInfoName;

    public static string OctetZeroLabel;

    public static string OctetOneLabel;

    public static string OctetTwoLabel;

    public static string OctetThreeLabel;

    /// <summary>
    /// This byte table is public, unlike the private ones around it, so code outside
    /// ElementTreeBuilder can read its entries and also change them.
    /// </summary>
    public static Dictionary<byte, string> ByteTable275;

    public static string PrimaryChannelLabel;

    public static int Bits0To7Id;

    public static string OperationInfoNodeName;

    public static string ChannelWidthLabel;

    public static string SecondaryChannelOffsetLabel;

    public static string StaChannelWidthLabel;

    public static string ChannelCenterLabel;

    public static Dictionary<byte, string> ByteTable283;

    private static Dictionary<bool, string> FlagTable284;

    private static Dictionary<bool, string> FlagTable285;

    /// <summary>
    /// Adding 1 to an int that was never assigned gives 1, so any id derived from this field by an
    /// offset starts from that offset until the field is set.
    /// </summary>
    public static int OperationInfoSecondId;

    public static string OperationInfoSecondName;

    public static string McsMapLabel;

    public static string McsRateLabel;

    public static string McsAmpduLabel;

    public static string McsStbcLabel;

    public static string McsExtraLabel;

    public static string Text293;

    public static Dictionary<byte, string> ByteTable294;

    private static Dictionary<bool, string> FlagTable295;

    private static Dictionary<bool, string> FlagTable296;

    public static int McsSetNodeId;

    public static string McsSetNodeName;

    public static string ChannelListLabel;

    public static string PrimaryRateLabel;

    public static string RateSetLabel;

    public static string MaxMpduLabel;

    public static string ShortGiLabel;

    public static string SpatialStreamLabel;

    public static string ChannelMaskLabel;

    public static string ExtraFlagsLabel;

    private static Dictionary<bool, string> FlagTable307;

    private static Dictionary<bool, string> FlagTable308;

    private static Dictionary<bool, string> FlagTable309;

    /// <summary>
    /// The key here is bool, so a byte or int mask result cannot be used directly. C# has no
    /// implicit conversion from int to bool, so the code must compare, as in (m &amp; 1) != 0.
    /// </summary>
    private static Dictionary<bool, string> ChannelMaskNames;

    public static string ElementDataLabel;

    /// <summary>
    /// RootId and RootName are separate static fields with no link between them. Assigning one
    /// leaves the other unchanged.
    /// </summary>
    public static int RootId;

    public static string RootName;

    public static string BitFlagLabel0;

    public static string BitFlagLabel1;

    public static string BitFlagLabel2;

    public static string BitFlagLabel3;

    public static string BitFlagLabel4;

    public static string BitFlagLabel5;

    public static string BitFlagLabel6;

    public static string BitFlagLabel7;

    public static string BitFlagLabel8;

    public static string BitFlagLabel9;

    public static string BitFlagLabel10;

    public static string BitFlagLabel11;

    public static string BitFlagLabel12;

    public static string DetailsLabel;

    /// <summary>
    /// Dictionary lookups hash the int key itself. Keys 1 and -1 are distinct entries, and a
    /// negative number produced by wrapped arithmetic will not match a positive key.
    /// </summary>
    public static Dictionary<int, string> IntTable328;

    public static int Value329;

    public static string BitFieldLabel;

    public static int Value331;

    public static string Bit0Label;

    public static string Bit1Label;

    public static string Bit2Label;

    public static string Bit3Label;

    public static string Bit4Label;

    public static string Bit5Label;

    public static string Bit6Label;

    public static string Bit7Label;

    /// <summary>
    /// The groups starting here, Bits8To15Id, Bits16To23Id and Bits24To31Id, are each one int.
    /// Their values come only from assignment, since these declarations impose no relation among
    /// them.
    /// </summary>
    public static int Bits8To15Id;

    public static string Bit8Label;

    public static string Bit9Label;

    public static string Bit10Label;

    public static string Bit11Label;

    public static string Bit12Label;

    public static string Bit13Label;

    public static string Bit14Label;

    public static string Bit15Label;

    public static int Bits16To23Id;

    public static string Bit16Label;

    public static string Bit17Label;

    public static string Bit18To20Label;

    public static string Bit21To23Label;

    public static int Bits24To31Id;

    public static string Bit24To26Label;

    public static string Bit27Label;

    public static string Bit28Label;

    public static string Bit29Label;

    public static string Bit30Label;

    public static string Bit31Label;

    public static int HeaderId;

    public static string Bit32Label;

    public static string Bit33Label;

    public static string Bit34To39Label;

    public static string ElementLabel;

    public static string Text366;

    public static string Text367;

    public static string Text368;

    public static string Text369;

    public static string ExtensionLabel;

    public static int SubsectionId;

    /// <summary>
    /// A missing bit number here makes the indexer throw. A description lookup for a bit that may
    /// have no entry needs TryGetValue to avoid an exception.
    /// </summary>
    public static Dictionary<int, string> BitDescriptions;

    public static string FirstShortLabel;

    public static string SecondShortLabel;

    public static string Text375;

    public static string FourthShortLabel;

    public static string FifthShortLabel;

    public static string SixthShortLabel;

    public static string SeventhShortLabel;

    private static string BitTwoLabel;

    private static string BitThreeLabel;

    private static string BitSixLabel;

    private static string BitSevenLabel;

    private static string BitNineLabel;

    private static string BitTenLabel;

    private static string BitTwelveLabel;

    private static string BitThirteenLabel;

    private static string BitFourteenLabel;

    private static string BitFifteenLabel;

    /// <summary>
    /// Reading the false entry of this table after only true has been added throws
    /// KeyNotFoundException.
    /// </summary>
    private static Dictionary<bool, string> BitZeroValues;

    private static Dictionary<bool, string> BitOneValues;

    private static Dictionary<bool, string> BitFourValues;

    public static string RangeZeroLabel;

    public static string RangeFourLabel;

    public static string RangeFiveLabel;

    public static string RangeSixLabel;

    public static string RangeSevenLabel;

    public static string RegulatoryClassLabel;

    public static string ChannelLabel;

    public static string AddressLabel;

    /// <summary>
    /// This table is keyed by int, so a byte value can be passed straight to the indexer: the byte
    /// widens implicitly, and 0xFF looks up key 255.
    /// </summary>
    public static Dictionary<int, string> FirstByteNames;

    public static Dictionary<int, string> IntTable402;

    public static int SubNodeId;

    public static string LowBitsLabel;

    public static string HighBitLabel;

    public static string ReservedLabel;

    public static string Text407;

    public static string Text408;

    /// <summary>
    /// ElementDescriptions and ElementNames are independent tables. A key present in one is not
    /// guaranteed to be present in the other, so a lookup in each needs its own missing-key
    /// handling.
    /// </summary>
    public static Dictionary<int, string> ElementDescriptions;

    public static Dictionary<int, string> ElementNames;

    public static int SupportedRatesId;

    public static int CapabilityInfoId;

    public static string FirstFieldLabel;

    public static string SecondFieldLabel;

    public static string Text415;

    public static string FourthFieldLabel;

    public static string FifthFieldLabel;

    public static string SupportedRatesLabel;

    public static string PrimaryFlagLabel;

    public static string Text420;

    public static string LastFlagLabel;

    public static string FlagsNodeName;

    public static string Bit0Label2;

    public static string Bit1Label2;

    public static string Bit2Label2;

    public static string Bit3Label2;

    public static string Bit4Label2;

    public static string Bit5Label2;

    public static string Bit6Label2;

    public static string Bit7Label2;

    /// <summary>
    /// Assigning through this public table's indexer from any caller overwrites the label for that
    /// flag value everywhere the table is read afterwards.
    /// </summary>
    public static Dictionary<bool, string> BitValueNames;

    /// <summary>
    /// If element numbers are offset by ElementNumberBase, a base still at 0 makes each number
    /// equal to itself. Once it is assigned, the same offset applies to every number formed from
    /// it.
    /// </summary>
    public static int ElementNumberBase;

    public static int Value433;

    public static string CapabilityLabel;

    public static int Value435;

    public static string ExtCap0Label;

    public static string ExtCap1Label;

    public static string ExtCap2Label;

    public static string ExtCap3Label;

    public static string ExtCap4Label;

    public static string ExtCap5Label;

    public static string ExtCap6Label;

    public static string ExtCap7Label;

    public static int ExtCapByte2Id;

    public static string ExtCap8Label;

    public static string ExtCap9Label;

    public static string ExtCap10Label;

    public static string ExtCap11Label;

    public static string ExtCap12Label;

    public static string ExtCap13Label;

    public static string ExtCap14Label;

    public static string ExtCap15Label;

    public static int Group16Id;

    public static string Bit16Label2;

    public static string Bit17Label2;

    public static string Bit18Label;

    public static string Bit19Label;

    public static string Bit20Label;

    public static string Bit21Label;

    public static string Bit22Label;

    public static string Bit23Label;

    public static int Group24Id;

    public static string Bit24Label;

    public static string Bit25Label;

    public static string Bit26Label;

    public static string Bit27Label2;

    public static string Bit28Label2;

    public static string Bit29Label2;

    public static string Bit30Label2;

    public static string Bit31Label2;

    public static int Group32Id;

    public static string Bit32Label2;

    public static string Bit33Label2;

    public static string Bit34Label;

    public static string Bit35Label;

    public static string Bit36Label;

    public static string Bit37Label;

    public static string Bit38Label;

    public static string Bit39Label;

    public static int Group40Id;

    public static string Bit40Label;

    public static string Bits41To43Label;

    public static string Bit44Label;

    public static string Bit45Label;

    public static string Bit46Label;

    public static string Bit47Label;

    /// <summary>
    /// This int-keyed table can hold keys outside any narrower range a caller expects, since the
    /// Dictionary type puts no limit on its int keys.
    /// </summary>
    public static Dictionary<int, string> Bits41To43Names;

    public static int Group48Id;

    public static string Bit48Label;

    public static string Bit49Label;

    public static string Bit50Label;

    public static string Bit51Label;

    public static string Bit52Label;

    public static string Bit53Label;

    public static string Bit54Label;

    public static string Bit55Label;

    public static int Group56Id;

    public static string Bit56Label;

    public static string Bit57Label;

    public static string Bit58Label;

    public static string Bit59Label;

    public static string Bit60Label;

    public static string Bit61Label;

    public static string Bit62Label;

    public static string Bit63Label;

    public static string ElementIdLabel;

    public static string ElementDetailLabel;

    public static string ElementValueLabel;

    public static string ElementFlagLabel;

    public static string Text510;

    public static string Text511;

    public static string Text512;

    public static string Text513;

    public static string Text514;

    /// <summary>
    /// RootNodeId is a separate field from RootId, although both hold a root id of some kind. Each
    /// can be given a value without affecting the other.
    /// </summary>
    public static int RootNodeId;

    public static string Text516;

    public static string ChannelWidthLabel2;

    public static string MaxMpduLengthLabel;

    public static string LdpcLabel;

    public static string StbcTxLabel;

    public static string StbcRxLabel;

    public static string SuBeamformerLabel;

    public static string MuBeamformerLabel;

    public static string BeamformeeStsLabel;

    public static string SoundingDimensionsLabel;

    public static string BeamformingFeedbackLabel;

    public static string MuBeamformeeLabel;

    public static string Text528;

    public static string HtcVhtLabel;

    public static string AmpduLengthLabel;

    public static string LinkAdaptationLabel;

    public static string PowerSaveLabel;

    public static string RxAntennaPatternLabel;

    public static string Text534;

    public static string ShortGiLabel2;

    public static string SupportedMcsLabel;

    /// <summary>
    /// These public byte tables are created independently. Two of them can be assigned the same
    /// Dictionary instance, and then an edit through one field shows up through the other.
    /// </summary>
    public static Dictionary<byte, string> ByteTable537;

    public static Dictionary<byte, string> ByteTable538;

    public static Dictionary<byte, string> BeamformerNames;

    public static Dictionary<byte, string> ByteTable540;

    public static Dictionary<byte, string> ByteTable541;

    public static Dictionary<byte, string> AntennaPatternNames;

    public static int McsNodeId;

    public static string McsNodeTitle;

    public static string RxMcsMapLabel;

    public static string SpatialStreamsLabel;

    public static string MaxSpatialStreamsLabel;

    public static string Text548;

    public static string McsNssLabel;

    public static string ExtendedNssLabel;

    public static string ExtendedMcsLabel;

    public static string McsMapLabel2;

    public static int OperationInfoNodeId;

    public static string CapabilitiesTitle;

    public static string OperationChannelWidthLabel;

    public static string OperationCenterFrequencyLabel;

    public static string OperationSecondaryChannelLabel;

    private static Dictionary<byte, string> ByteTable558;

    /// <summary>
    /// A sum such as ExtendedIdBase + n overflows silently in unchecked code. With ExtendedIdBase
    /// at int.MaxValue - 1 and n = 5, the result wraps to int.MinValue + 3.
    /// </summary>
    public static int ExtendedIdBase;

    public static string Text560;

    public static string Text561;

    public static string Text562;

    public static string Text563;

    public static int Value564;

    public static string Text565;

    public static string Text566;

    public static string Text567;

    public static string Text568;

    public static int Value569;

    public static string Text570;

    public static string Text571;

    public static string Text572;

    public static string Text573;

    public static string Text574;

    public static Dictionary<byte, string> ByteTable575;

    public static Dictionary<byte, string> ByteTable576;

    /// <summary>
    /// C# identifiers are case-sensitive, so idBase is a different field from any member spelled
    /// IdBase.
    /// </summary>
    public static int idBase;

    public static Dictionary<int, string> ElementNames2;

    public static int Value579;

    public static int Value580;

    public static int Value581;

    public static int Value582;

    public static int Value583;

    public static int Value584;

    public static int Value585;

    public static int Value586;

    public static int Value587;

    public static int Value588;

    public static int Value589;

    public static int Value590;

    public static int Value591;

    public static int Value592;

    public static int Value593;

    public static int Value594;

    private static string Text595;

    private static string Text596;

    private static string Text597;

    private static string Text598;

    private static string Text599;

    private static string Text600;

    private static string Text601;

    private static string Text602;

    private static string Text603;

    private static string Text604;

    private static string Text605;

    private static string Text606;

    private static string Text607;

    private static string Text608;

    private static string Text609;

    private static string Text610;

    private static string Text611;

    private static string Text612;

    private static string Text613;

    private static string Text614;

    private static string Text615;

    private static string Text616;

    private static string Text617;

    private static string Text618;

    private static string Text619;

    private static string Text620;

    private static string Text621;

    private static string Text622;

    private static string Text623;

    private static string Text624;

    private static string Text625;

    private static string Text626;

    private static string Text627;

    private static string Text628;

    private static string Text629;

    private static string Text630;

    private static string Text631;

    private static string Text632;

    /// <summary>
    /// IntTable633, IntTable634 and IntTable635 are public, so their contents can be changed by
    /// callers outside the class, not just by ElementTreeBuilder.
    /// </summary>
    public static Dictionary<int, string> IntTable633;

    public static Dictionary<int, string> IntTable634;

    public static Dictionary<int, string> IntTable635;

    private static string Text636;

    private static string Text637;

    private static string Text638;

    private static string Text639;

    private static string Text640;

    private static string Text641;

    private static string Text642;

    private static string Text643;

    private static string Text644;

    private static string Text645;

    private static string Text646;

    private static string Text647;

    private static string Text648;

    private static string Text649;

    private static string Text650;

    private static string Text651;

    private static string Text652;

    private static string Text653;

    private static string Text654;

    private static string Text655;

    private static string Text656;

    private static string Text657;

    private static string Text658;

    private static string Text659;

    private static string Text660;

    private static string Text661;

    private static string Text662;

    private static string Text663;

    private static string Text664;

    private static string Text665;

    private static string Text666;

    private static string Text667;

    private static string Text668;

    private static string Text669;

    private static string Text670;

    private static string Text671;

    private static string Text672;

    private static string Text673;

    private static string Text674;

    private static string Text675;

    private static string Text676;

    private static string Text677;

    private static string Text678;

    private static string Text679;

    private static string Text680;

    private static string Text681;

    private static string Text682;

    private static string Text683;

    private static string Text684;

    private static string Text685;

    private static string Text686;

    private static string Text687;

    private static string Text688;

    private static string Text689;

    private static string Text690;

    private static string Text691;

    private static string Text692;

    private static string Text693;

    private static string Text694;

    private static string Text695;

    private static string Text696;

    private static string Text697;

    private static string Text698;

    private static string Text699;

    private static string Text700;

    private static string Text701;

    private static string Text702;

    private static string Text703;

    private static string Text704;

    private static string Text705;

    private static string Text706;

    /// <summary>
    /// A lookup by class number throws for any number without an entry. A caller expecting gaps in
    /// the numbering has to use TryGetValue.
    /// </summary>
    public static Dictionary<int, string> ClassNameById;

    public static Dictionary<int, string> IntTable708;

    public static Dictionary<int, string> IntTable709;

    public static Dictionary<int, string> CodeNameById;

    public static Dictionary<int, string> IntTable711;

    public static Dictionary<int, string> IntTable712;

    public static Dictionary<int, string> IntTable713;

    public static Dictionary<int, string> IntTable714;

    public static Dictionary<int, string> IntTable715;

    private static string Text716;

    private static string Text717;

    private static string Text718;

    private static string Text719;

    private static string Text720;

    private static string Text721;

    private static string Text722;

    private static string Text723;

    private static string Text724;

    private static string Text725;

    private static string Text726;

    private static string Text727;

    private static string Text728;

    private static string Text729;

    private static string Text730;

    private static string Text731;

    public static Dictionary<int, string> IntTable732;

    public static Dictionary<int, string> IntTable733;

    /// <summary>
    /// An offset that is still 0 leaves any value it is added to unchanged. For example, 12 +
    /// IdOffset is 12 until IdOffset is assigned.
    /// </summary>
    public static int IdOffset;

    private static string HeOperationTitle;

    private static string HeParamsLabel;

    private static string HeFlagALabel;

    private static string HeNumberBLabel;

    private static string HeFlagBLabel;

    private static string HeFlagCLabel;

    private static string HeFlagDLabel;

    private static string HeFlagELabel;

    private static string HeCapabilitiesLabel;

    private static string BssColorTitle;

    private static string BssColorValueLabel;

    private static string BssColorPartialLabel;

    private static string BssColorDisabledLabel;

    private static string McsNssTitle;

    private static string McsNssLabel2;

    private static string McsLabel2;

    private static string McsLabel3;

    private static string McsLabel4;

    private static string McsLabel5;

    private static string McsLabel6;

    private static string McsLabel7;

    private static string McsLabel8;

    /// <summary>
    /// IntTable757 is public while IntTable758 is private, so only the first can be reached from
    /// outside ElementTreeBuilder, even though both have the same key and value types.
    /// </summary>
    public static Dictionary<int, string> IntTable757;

    private static Dictionary<int, string> IntTable758;

    public static int Value759;

    public static int Value760;

    private static string Text761;

    private static string Text762;

    private static string Text763;

    private static string Text764;

    private static string Text765;

    private static string Text766;

    private static string Text767;

    private static string Text768;

    private static string Text769;

    private static string Text770;

    private static string Text771;

    private static string Text772;

    private static string Text773;

    private static string Text774;

    private static string Text775;

    private static string Text776;

    private static string Text777;

    /// <summary>
    /// These public bool tables can each hold one string for true and one for false. Assigning
    /// table[true] a second time replaces the first string instead of adding a third entry.
    /// </summary>
    public static Dictionary<bool, string> FlagTable778;

    public static Dictionary<bool, string> FlagTable779;

    public static Dictionary<bool, string> FlagTable780;

    public static Dictionary<int, string> IntTable781;

    public static int Value782;

    private static string Text783;

    private static string Text784;

    private static string Text785;

    private static string Text786;

    private static string Text787;

    private static string Text788;

    private static string SrpDisallowedLabel;

    private static string NonSrgOffsetLabel;

    private static string SrgInfoPresentLabel;

    private static string NonSrgProhibitedLabel;

    private static string SrgDisallowedLabel;

    private static string Text794;

    public static int Value795;

    public static int Value796;

    public static int Value797;

    public static int Value798;

    /// <summary>
    /// BaseId, BaseId2 and BaseId3 are three distinct fields. A change to one does not affect ids
    /// computed from the others.
    /// </summary>
    public static int BaseId3;

    public static string BandFieldLabel;

    public static string Text801;

    public static string SecondFieldLabel2;

    public static Dictionary<int, string> IntTable803;

    public static Dictionary<int, string> IntTable804;

    public static Dictionary<int, string> IntTable805;

    public static int RootId2;

    public static string McsSetName;

    public static string Text808;

    public static string RegionLabel;

    public static string CodeLabel;

    public static string FlagLabel;

    public static string SiteLabel;

    public static string ModeLabel;

    private static Dictionary<bool, string> BoolLabels;

    public static int SectionId;

    /// <summary>
    /// If this string is used as a format with string.Format, a null pattern throws
    /// ArgumentNullException. A pattern such as "{1}" called with one argument throws
    /// FormatException, and a null argument is formatted as empty text.
    /// </summary>
    public static string FormatPattern;

    /// <summary>
    /// This private byte table is the last of the declarations. Like the others, it stays null
    /// until something assigns it, so a lookup made before that throws.
    /// </summary>
    private static Dictionary<byte, string> ByteTable817;
}
