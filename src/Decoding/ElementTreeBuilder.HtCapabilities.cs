/*
 * Turns the bit arrays in a WiFi_Model's HT capabilities settings, and an MCS set BitArray passed
 * in directly, into display strings and tree nodes. The methods come in pairs. A Format method
 * returns the text for one field. A Build method walks the fields in a fixed order and makes one
 * CreateBitmaskItem node per field, pairing a yes/no rendering of the raw bits with that text.
 * Multi-bit fields are packed into a byte, which then indexes a lookup table and is also shown in
 * hex. Each method catches its own exceptions, logs them and falls back to string.Empty or to the
 * nodes built so far.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

#nullable disable
public static partial class ElementTreeBuilder
{
  /// <summary>
  /// Returns the display text for one field of the HT capabilities info bit array, where field is
  /// the index of that field's lowest bit. A single-bit field looks up its bool in a table keyed by
  /// the bit value. The two-bit fields starting at 2 and 8 are packed into a number first. Indexes
  /// 3 and 9 belong to those two-bit fields, and any index without a case, such as 3, 9 or 16,
  /// yields string.Empty.
  /// </summary>
  public static string FormatHtCapabilityInfo(WiFi_Model wiFiModel, int field)
  {
    try
    {
      string str;
      switch (field)
      {
        case 0:
          // Format 1626751815 is given two arguments, the label and the looked-up text. Cases
          // using 1626751876 pass a third, the hex value. If a field moves between the two
          // formats, its arguments must match what that format string expects, or string.Format
          // throws and the catch turns the result into an empty string.
          str = string.Format(StringTable.Get(1626751815), HtLdpcCodingLabel, ElementTreeBuilder.FlagTable168[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 1:
          str = string.Format(StringTable.Get(1626751815), HtChannelWidthLabel, ElementTreeBuilder.FlagTable169[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 2:
          // Bits[2] becomes bit 0 of the byte and Bits[3] becomes bit 1, because BitArray.CopyTo
          // fills each byte from its least significant bit. Example: Bits[2] true and Bits[3]
          // false give byte 1; both true give 3. ByteTable170 must therefore cover indexes 0 to 3.
          BitArray bitArray1 = new BitArray(8);
          bitArray1[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[2];
          bitArray1[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[3];
          byte[] inputBytes1 = new byte[1];
          // The six unused positions of the 8-bit array stay false, so the copied byte equals the
          // packed two-bit value with nothing above it.
          bitArray1.CopyTo(inputBytes1, 0);
          // Shows the table text for the packed value, followed by the same value in hex from
          // WlanHelpers.ToHexString.
          str = string.Format(StringTable.Get(1626751876), HtSmPowerSaveLabel, ElementTreeBuilder.ByteTable170[inputBytes1[0]], WlanHelpers.ToHexString(inputBytes1));
          break;
        case 4:
          str = string.Format(StringTable.Get(1626751815), HtGreenfieldLabel, ElementTreeBuilder.FlagTable171[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 5:
          // The short GI 20, short GI 40, TX STBC and L-SIG fields share
          // LookupTables.SupportedText instead of a table of their own. A change to that shared
          // table changes all of them and every other formatter in this class that uses it.
          str = string.Format(StringTable.Get(1626751815), HtShortGi20Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 6:
          str = string.Format(StringTable.Get(1626751815), HtShortGi40Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 7:
          str = string.Format(StringTable.Get(1626751815), HtTxStbcLabel, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 8:
          // Packed the same way as the field at index 2: Bits[8] is the low bit and Bits[9] the
          // high bit. This gives 0 to 3 as the index into ByteTable172.
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[8];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[9];
          byte[] inputBytes2 = new byte[1];
          bitArray2.CopyTo(inputBytes2, 0);
          str = string.Format(StringTable.Get(1626751876), HtRxStbcLabel, ElementTreeBuilder.ByteTable172[inputBytes2[0]], WlanHelpers.ToHexString(inputBytes2));
          break;
        case 10:
          str = string.Format(StringTable.Get(1626751815), HtDelayedBlockAckLabel, ElementTreeBuilder.FlagTable173[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 11:
          str = string.Format(StringTable.Get(1626751815), HtMaxAmsduLabel, ElementTreeBuilder.FlagTable174[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 12:
          str = string.Format(StringTable.Get(1626751815), HtDsssCckLabel, ElementTreeBuilder.FlagTable175[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 13:
          str = string.Format(StringTable.Get(1626751815), HtPsmpLabel, ElementTreeBuilder.FlagTable176[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 14:
          str = string.Format(StringTable.Get(1626751815), HtFortyMhzIntoleranceLabel, ElementTreeBuilder.FlagTable177[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 15:
          str = string.Format(StringTable.Get(1626751815), HtLsigTxopLabel, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        default:
          // Covers the indexes folded into two-bit fields (3 and 9) and anything outside 0 to 15.
          str = string.Empty;
          break;
      }
      return str;
    }
    catch (Exception ex)
    {
      // Any exception is logged with the caller's name, for example an index outside Bits or a
      // table lookup that fails. The method then falls through to string.Empty, so callers never
      // see the exception.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Builds one tree node per HT capabilities info field in bit order. Each node pairs a yes/no
  /// rendering of the field's raw bits with the text FormatHtCapabilityInfo returns for the same
  /// field index. The first argument to CreateBitmaskItem is 0 for every node here.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildHtCapabilityItems(WiFi_Model wiFiModel)
  {
    // Created before the try, so if a later Add throws, the nodes already added are still returned
    // rather than nothing.
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[0])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[1])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 1)));
      // For two-bit fields the high bit is passed first (Bits[3] before Bits[2]), so the raw
      // pattern reads most significant bit first. This matches how FormatHtCapabilityInfo weights
      // the two bits when it packs them.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752801), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[3]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[2])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[4])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 4)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[5])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 5)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[6])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 6)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[7])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 7)));
      // Bits 9 and 8, high bit first, go with field index 8; there is no separate node for index
      // 9.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752783), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[9]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[8])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 8)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[10])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 10)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[11])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 11)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755537), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[12])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 12)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[13])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 13)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[14])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 14)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[15])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 15)));
    }
    catch (Exception ex)
    {
      // A failure partway through leaves the earlier nodes in the collection, so callers can
      // receive fewer than the fourteen nodes listed.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return observableCollection;
  }

  public static string DescribeHtCapabilities(InformationElements.InformationElement informationElement)
  {
    try
    {
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Returns text for one of three subfields of the A-MPDU parameters bit array: field 0 is bits
  /// 0–1, field 1 is bits 2–4 and field 2 is bits 5–7. Each is packed low bit first into a byte.
  /// Any other field value gives string.Empty.
  /// </summary>
  public static string FormatAmpduParameter(WiFi_Model wiFiModel, int field)
  {
    try
    {
      switch (field)
      {
        case 0:
          BitArray bitArray1 = new BitArray(8);
          bitArray1[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[0];
          bitArray1[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[1];
          byte[] numArray1 = new byte[1];
          bitArray1.CopyTo(numArray1, 0);
          // The length shown is 2 raised to 13 plus the two-bit value: 0 gives 8192, 1 gives
          // 16384, 2 gives 32768 and 3 gives 65536. Math.Pow returns a double whose ToString
          // prints these as whole numbers. Here the hex comes before the computed size in the
          // argument order.
          return string.Format(StringTable.Get(1626752877), AmpduMaxLengthLabel, WlanHelpers.ToHexString(numArray1), Math.Pow(2.0, 13 + numArray1[0]).ToString());
        case 1:
          BitArray bitArray2 = new BitArray(8);
          // Three bits give a value from 0 to 7. For example, Bits[2] and Bits[4] set with Bits[3]
          // clear give 1 + 4 = 5. AmpduDensityValues therefore needs entries for indexes 0 through
          // 7.
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[2];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[3];
          bitArray2[2] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[4];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo(numArray2, 0);
          return string.Format(StringTable.Get(1626751876), AmpduDensityLabel, ElementTreeBuilder.AmpduDensityValues[numArray2[0]], WlanHelpers.ToHexString(numArray2));
        case 2:
          BitArray bitArray3 = new BitArray(8);
          bitArray3[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[5];
          bitArray3[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[6];
          bitArray3[2] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[7];
          byte[] numArray3 = new byte[1];
          bitArray3.CopyTo(numArray3, 0);
          // Only the hex of bits 5–7 is shown; this subfield has no table lookup.
          return string.Format(StringTable.Get(1626751815), AmpduReservedLabel, WlanHelpers.ToHexString(numArray3));
        default:
          return string.Empty;
      }
    }
    catch (Exception ex)
    {
      // Logs and falls through to the empty result, the same as an unknown field value.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Builds three nodes for the A-MPDU parameters, one per subfield of FormatAmpduParameter. Each
  /// passes its raw bits high bit first: 1,0, then 4,3,2, then 7,6,5.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildAmpduItems(WiFi_Model wiFiModel)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626751979), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[1]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[0])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 0)));
      // Formats 1626752841 and 1626752863 each receive three yes/no strings, one per bit, while
      // the two-bit node above passes two.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752841), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[4]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[3]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[2])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752863), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[7]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[6]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[5])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 2)));
    }
    catch (Exception ex)
    {
      // Nodes added before a failure are kept and returned.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return observableCollection;
  }

  public static string DescribeAmpdu(InformationElements.InformationElement informationElement)
  {
    try
    {
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Returns text for one of five fields of the extended capabilities bit array. Field numbers are
  /// positions in this list, not bit indexes: 0 is bit 0, 1 is bits 1–2, 2 is bits 8–9, 3 is bit 10
  /// and 4 is bit 11. Bits 3 to 7 and bits above 11 are not read here.
  /// </summary>
  public static string FormatExtendedCapabilityInfo(WiFi_Model wiFiModel, int field)
  {
    try
    {
      switch (field)
      {
        case 0:
          return string.Format(StringTable.Get(1626751815), ExtCoexistenceLabel, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[0]]);
        case 1:
          BitArray bitArray1 = new BitArray(8);
          // Bits[1] is the low bit and Bits[2] the high bit, so the index into ByteTable189 runs
          // from 0 to 3. Example: only Bits[2] set gives 2.
          bitArray1[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[1];
          bitArray1[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[2];
          byte[] numArray1 = new byte[1];
          bitArray1.CopyTo(numArray1, 0);
          return string.Format(StringTable.Get(1626751876), ExtBssTransitionLabel, ElementTreeBuilder.ByteTable189[numArray1[0]], WlanHelpers.ToHexString(numArray1));
        case 2:
          BitArray bitArray2 = new BitArray(8);
          // Bits 8 and 9 are packed the same way, giving 0 to 3 as the index into ByteTable190.
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[8];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[9];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo(numArray2, 0);
          return string.Format(StringTable.Get(1626751876), ExtMulticastLabel, ElementTreeBuilder.ByteTable190[numArray2[0]], WlanHelpers.ToHexString(numArray2));
        case 3:
          return string.Format(StringTable.Get(1626751815), ExtQosMapLabel, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[10]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), ExtInterworkingLabel, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[11]]);
        default:
          return string.Empty;
      }
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Builds five nodes, one per field of FormatExtendedCapabilityInfo, and passes the field number
  /// rather than the bit index. For example, the node showing Bits[10] asks for field 3.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildExtendedCapabilityItems(WiFi_Model wiFiModel)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      // Format 1626755926 is shared with the first node of BuildHtCapabilityItems, and the later
      // nodes reuse formats from that method too (1626752783, 1626755561, 1626755573). Changing
      // one of those strings changes both trees.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[0])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752933), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[2]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[1])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752783), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[9]), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[8])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[10])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 3)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[11])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 4)));
    }
    catch (Exception ex)
    {
      // Nodes added before a failure are kept and returned.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return observableCollection;
  }

  public static string DescribeExtendedCapabilities(InformationElements.InformationElement informationElement)
  {
    try
    {
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Formats one field of an MCS set bit array passed in directly, with bit as the field's lowest
  /// index. Single-bit fields at 0–5 and 8–10 use SupportedText. Two-bit fields start at 6, 11, 13,
  /// 15, 17, 19, 21, 23, 25 and 27, and one three-bit field starts at 29. Indexes inside a
  /// multi-bit field, such as 7 or 12, and indexes above 29 give string.Empty.
  /// </summary>
  public static string FormatMcsSetEntry(BitArray bitArray, int bit)
  {
    try
    {
      switch (bit)
      {
        case 0:
          // SupportedText is keyed by the bool at that position, so it needs an entry for both
          // true and false.
          return string.Format(StringTable.Get(1626751815), McsBit0Label, LookupTables.SupportedText[bitArray[bit]]);
        case 1:
          return string.Format(StringTable.Get(1626751815), McsBit1Label, LookupTables.SupportedText[bitArray[bit]]);
        case 2:
          return string.Format(StringTable.Get(1626751815), McsBit2Label, LookupTables.SupportedText[bitArray[bit]]);
        case 3:
          return string.Format(StringTable.Get(1626751815), McsBit3Label, LookupTables.SupportedText[bitArray[bit]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), McsBit4Label, LookupTables.SupportedText[bitArray[bit]]);
        case 5:
          return string.Format(StringTable.Get(1626751815), McsBit5Label, LookupTables.SupportedText[bitArray[bit]]);
        case 6:
          BitArray bitArray1 = new BitArray(8);
          // Reads bit and bit + 1 as the low and high bits. For example, bit 6 clear and bit 7 set
          // give 2, the index into ByteTable212.
          bitArray1[0] = bitArray[bit];
          bitArray1[1] = bitArray[bit + 1];
          byte[] numArray1 = new byte[1];
          bitArray1.CopyTo(numArray1, 0);
          return string.Format(StringTable.Get(1626751876), McsBit6Label, ElementTreeBuilder.ByteTable212[numArray1[0]], WlanHelpers.ToHexString(numArray1));
        case 8:
          return string.Format(StringTable.Get(1626751815), McsBit8Label, LookupTables.SupportedText[bitArray[bit]]);
        case 9:
          return string.Format(StringTable.Get(1626751815), McsBit9Label, LookupTables.SupportedText[bitArray[bit]]);
        case 10:
          return string.Format(StringTable.Get(1626751815), McsBit10Label, LookupTables.SupportedText[bitArray[bit]]);
        case 11:
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = bitArray[bit];
          bitArray2[1] = bitArray[bit + 1];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo(numArray2, 0);
          // ByteTable213 serves the fields at 11, 13 and 15, so a single edit to it changes all
          // three.
          return string.Format(StringTable.Get(1626751876), McsBit11Label, ElementTreeBuilder.ByteTable213[numArray2[0]], WlanHelpers.ToHexString(numArray2));
        case 13:
          BitArray bitArray3 = new BitArray(8);
          bitArray3[0] = bitArray[bit];
          bitArray3[1] = bitArray[bit + 1];
          byte[] numArray3 = new byte[1];
          bitArray3.CopyTo(numArray3, 0);
          return string.Format(StringTable.Get(1626751876), McsBit13Label, ElementTreeBuilder.ByteTable213[numArray3[0]], WlanHelpers.ToHexString(numArray3));
        case 15:
          BitArray bitArray4 = new BitArray(8);
          bitArray4[0] = bitArray[bit];
          bitArray4[1] = bitArray[bit + 1];
          byte[] numArray4 = new byte[1];
          bitArray4.CopyTo(numArray4, 0);
          return string.Format(StringTable.Get(1626751876), McsBit15Label, ElementTreeBuilder.ByteTable213[numArray4[0]], WlanHelpers.ToHexString(numArray4));
        case 17:
          BitArray bitArray5 = new BitArray(8);
          bitArray5[0] = bitArray[bit];
          bitArray5[1] = bitArray[bit + 1];
          byte[] numArray5 = new byte[1];
          bitArray5.CopyTo(numArray5, 0);
          return string.Format(StringTable.Get(1626751876), McsBit17Label, ElementTreeBuilder.ByteTable214[numArray5[0]], WlanHelpers.ToHexString(numArray5));
        case 19:
          BitArray bitArray6 = new BitArray(8);
          bitArray6[0] = bitArray[bit];
          bitArray6[1] = bitArray[bit + 1];
          byte[] numArray6 = new byte[1];
          bitArray6.CopyTo(numArray6, 0);
          // ByteTable217 likewise serves the fields at 19, 21 and 23.
          return string.Format(StringTable.Get(1626751876), McsBit19Label, ElementTreeBuilder.ByteTable217[numArray6[0]], WlanHelpers.ToHexString(numArray6));
        case 21:
          BitArray bitArray7 = new BitArray(8);
          bitArray7[0] = bitArray[bit];
          bitArray7[1] = bitArray[bit + 1];
          byte[] numArray7 = new byte[1];
          bitArray7.CopyTo(numArray7, 0);
          return string.Format(StringTable.Get(1626751876), McsBit21Label, ElementTreeBuilder.ByteTable217[numArray7[0]], WlanHelpers.ToHexString(numArray7));
        case 23:
          BitArray bitArray8 = new BitArray(8);
          bitArray8[0] = bitArray[bit];
          bitArray8[1] = bitArray[bit + 1];
          byte[] numArray8 = new byte[1];
          bitArray8.CopyTo(numArray8, 0);
          return string.Format(StringTable.Get(1626751876), McsBit23Label, ElementTreeBuilder.ByteTable217[numArray8[0]], WlanHelpers.ToHexString(numArray8));
        case 25:
          BitArray bitArray9 = new BitArray(8);
          bitArray9[0] = bitArray[bit];
          bitArray9[1] = bitArray[bit + 1];
          byte[] numArray9 = new byte[1];
          bitArray9.CopyTo(numArray9, 0);
          // The field at 25 uses ByteTable215, and the field at 27 uses ByteTable216.
          return string.Format(StringTable.Get(1626751876), McsBit25Label, ElementTreeBuilder.ByteTable215[numArray9[0]], WlanHelpers.ToHexString(numArray9));
        case 27:
          BitArray bitArray10 = new BitArray(8);
          bitArray10[0] = bitArray[bit];
          bitArray10[1] = bitArray[bit + 1];
          byte[] numArray10 = new byte[1];
          bitArray10.CopyTo(numArray10, 0);
          return string.Format(StringTable.Get(1626751876), McsBit27Label, ElementTreeBuilder.ByteTable216[numArray10[0]], WlanHelpers.ToHexString(numArray10));
        case 29:
          BitArray bitArray11 = new BitArray(8);
          bitArray11[0] = bitArray[bit];
          bitArray11[1] = bitArray[bit + 1];
          // Bits 29 to 31 give a value from 0 to 7, shown only as hex. bitArray must hold at least
          // 32 bits, or the BitArray indexer throws and the catch returns string.Empty.
          bitArray11[2] = bitArray[bit + 2];
          byte[] numArray11 = new byte[1];
          bitArray11.CopyTo(numArray11, 0);
          return string.Format(StringTable.Get(1626751876), McsBit29Label, McsBit29Label, WlanHelpers.ToHexString(numArray11));
        default:
          return string.Empty;
      }
    }
    catch (Exception ex)
    {
      // Logs and returns string.Empty, whether the failure is a short array or a failed table
      // lookup.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  /// <summary>
  /// Builds one node per MCS set field in bit order from bitArray, which needs at least 32 entries.
  /// A shorter array throws at the first missing bit; the catch logs it and returns the nodes built
  /// before that point.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildMcsSetItems(BitArray bitArray)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756481), WlanHelpers.FormatYesNo(bitArray[0])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756593), WlanHelpers.FormatYesNo(bitArray[1])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756129), WlanHelpers.FormatYesNo(bitArray[2])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756113), WlanHelpers.FormatYesNo(bitArray[3])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 3)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756161), WlanHelpers.FormatYesNo(bitArray[4])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 4)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756273), WlanHelpers.FormatYesNo(bitArray[5])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 5)));
      // Two-bit fields pass their high bit first, 7 then 6 here, and ask for field index 6 for the
      // detail text.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752899), WlanHelpers.FormatYesNo(bitArray[7]), WlanHelpers.FormatYesNo(bitArray[6])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 6)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757889), WlanHelpers.FormatYesNo(bitArray[8])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 8)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758001), WlanHelpers.FormatYesNo(bitArray[9])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 9)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758049), WlanHelpers.FormatYesNo(bitArray[10])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 10)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626753013), WlanHelpers.FormatYesNo(bitArray[12]), WlanHelpers.FormatYesNo(bitArray[11])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 11)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752551), WlanHelpers.FormatYesNo(bitArray[14]), WlanHelpers.FormatYesNo(bitArray[13])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 13)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752617), WlanHelpers.FormatYesNo(bitArray[16]), WlanHelpers.FormatYesNo(bitArray[15])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 15)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752603), WlanHelpers.FormatYesNo(bitArray[18]), WlanHelpers.FormatYesNo(bitArray[17])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 17)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752653), WlanHelpers.FormatYesNo(bitArray[20]), WlanHelpers.FormatYesNo(bitArray[19])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 19)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752767), WlanHelpers.FormatYesNo(bitArray[22]), WlanHelpers.FormatYesNo(bitArray[21])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 21)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752289), WlanHelpers.FormatYesNo(bitArray[24]), WlanHelpers.FormatYesNo(bitArray[23])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 23)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752275), WlanHelpers.FormatYesNo(bitArray[26]), WlanHelpers.FormatYesNo(bitArray[25])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 25)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752325), WlanHelpers.FormatYesNo(bitArray[28]), WlanHelpers.FormatYesNo(bitArray[27])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 27)));
      // The last node passes bits 31, 30 and 29 and asks for field 29, the only three-bit field.
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752439), WlanHelpers.FormatYesNo(bitArray[31]), WlanHelpers.FormatYesNo(bitArray[30]), WlanHelpers.FormatYesNo(bitArray[29])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 29)));
    }
    catch (Exception ex)
    {
      // Nodes added before a failure are kept and returned.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return observableCollection;
  }

  /// <summary>
  /// Reads the ieee80211_ht_capabilities_asel_capabilities bit array of the HT capabilities
  /// settings. Each field from 0 to 7 is a single bit rendered through SupportedText with its own
  /// label; any other value gives string.Empty.
  /// </summary>
  public static string FormatExtendedCapabilityFlag(WiFi_Model wiFiModel, int field)
  {
    try
    {
      switch (field)
      {
        case 0:
          // Here field is used directly as the bit index, unlike in FormatExtendedCapabilityInfo,
          // where field numbers are list positions.
          return string.Format(StringTable.Get(1626751815), ExtFlag0Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 1:
          return string.Format(StringTable.Get(1626751815), ExtFlag1Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 2:
          return string.Format(StringTable.Get(1626751815), ExtFlag2Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 3:
          return string.Format(StringTable.Get(1626751815), ExtFlag3Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), ExtFlag4Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 5:
          return string.Format(StringTable.Get(1626751815), ExtFlag5Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 6:
          return string.Format(StringTable.Get(1626751815), ExtFlag6Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 7:
          return string.Format(StringTable.Get(1626751815), ExtFlag7Label, LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        default:
          return string.Empty;
      }
    }
    catch (Exception ex)
    {
      // An index past the end of Bits or a failed lookup is logged, and the method then returns
      // string.Empty.
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }
}
