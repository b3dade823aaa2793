using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

#nullable disable
public static partial class ElementTreeBuilder
{
  public static string FormatHtCapabilityInfo(WiFi_Model wiFiModel, int field)
  {
    try
    {
      string str;
      switch (field)
      {
        case 0:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtLdpcCodingLabel, (object) ElementTreeBuilder.FlagTable168[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 1:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtChannelWidthLabel, (object) ElementTreeBuilder.FlagTable169[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 2:
          BitArray bitArray1 = new BitArray(8);
          bitArray1[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[2];
          bitArray1[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[3];
          byte[] inputBytes1 = new byte[1];
          bitArray1.CopyTo((Array) inputBytes1, 0);
          str = string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.HtSmPowerSaveLabel, (object) ElementTreeBuilder.ByteTable170[inputBytes1[0]], (object) WlanHelpers.ToHexString(inputBytes1));
          break;
        case 4:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtGreenfieldLabel, (object) ElementTreeBuilder.FlagTable171[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 5:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtShortGi20Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 6:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtShortGi40Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 7:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtTxStbcLabel, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 8:
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[8];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[9];
          byte[] inputBytes2 = new byte[1];
          bitArray2.CopyTo((Array) inputBytes2, 0);
          str = string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.HtRxStbcLabel, (object) ElementTreeBuilder.ByteTable172[inputBytes2[0]], (object) WlanHelpers.ToHexString(inputBytes2));
          break;
        case 10:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtDelayedBlockAckLabel, (object) ElementTreeBuilder.FlagTable173[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 11:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtMaxAmsduLabel, (object) ElementTreeBuilder.FlagTable174[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 12:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtDsssCckLabel, (object) ElementTreeBuilder.FlagTable175[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 13:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtPsmpLabel, (object) ElementTreeBuilder.FlagTable176[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 14:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtFortyMhzIntoleranceLabel, (object) ElementTreeBuilder.FlagTable177[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        case 15:
          str = string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.HtLsigTxopLabel, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[field]]);
          break;
        default:
          str = string.Empty;
          break;
      }
      return str;
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return string.Empty;
  }

  public static ObservableCollection<TreeNodeViewModel> BuildHtCapabilityItems(WiFi_Model wiFiModel)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[0])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[1])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752801), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[3]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[2])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[4])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 4)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[5])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 5)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[6])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 6)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[7])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 7)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752783), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[9]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[8])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 8)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[10])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 10)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[11])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 11)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755537), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[12])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 12)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[13])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 13)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[14])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 14)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field.Bits[15])), ElementTreeBuilder.FormatHtCapabilityInfo(wiFiModel, 15)));
    }
    catch (Exception ex)
    {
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
          bitArray1.CopyTo((Array) numArray1, 0);
          return string.Format(StringTable.Get(1626752877), (object) ElementTreeBuilder.AmpduMaxLengthLabel, (object) WlanHelpers.ToHexString(numArray1), (object) Math.Pow(2.0, (double) (13 + (int) numArray1[0])).ToString());
        case 1:
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[2];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[3];
          bitArray2[2] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[4];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo((Array) numArray2, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.AmpduDensityLabel, (object) ElementTreeBuilder.AmpduDensityValues[numArray2[0]], (object) WlanHelpers.ToHexString(numArray2));
        case 2:
          BitArray bitArray3 = new BitArray(8);
          bitArray3[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[5];
          bitArray3[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[6];
          bitArray3[2] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[7];
          byte[] numArray3 = new byte[1];
          bitArray3.CopyTo((Array) numArray3, 0);
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.AmpduReservedLabel, (object) WlanHelpers.ToHexString(numArray3));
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

  public static ObservableCollection<TreeNodeViewModel> BuildAmpduItems(WiFi_Model wiFiModel)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626751979), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[1]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[0])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752841), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[4]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[3]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[2])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752863), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[7]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[6]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_a_mpdu.Bits[5])), ElementTreeBuilder.FormatAmpduParameter(wiFiModel, 2)));
    }
    catch (Exception ex)
    {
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

  public static string FormatExtendedCapabilityInfo(WiFi_Model wiFiModel, int field)
  {
    try
    {
      switch (field)
      {
        case 0:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtCoexistenceLabel, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[0]]);
        case 1:
          BitArray bitArray1 = new BitArray(8);
          bitArray1[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[1];
          bitArray1[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[2];
          byte[] numArray1 = new byte[1];
          bitArray1.CopyTo((Array) numArray1, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.ExtBssTransitionLabel, (object) ElementTreeBuilder.ByteTable189[numArray1[0]], (object) WlanHelpers.ToHexString(numArray1));
        case 2:
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[8];
          bitArray2[1] = wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[9];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo((Array) numArray2, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.ExtMulticastLabel, (object) ElementTreeBuilder.ByteTable190[numArray2[0]], (object) WlanHelpers.ToHexString(numArray2));
        case 3:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtQosMapLabel, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[10]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtInterworkingLabel, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[11]]);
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

  public static ObservableCollection<TreeNodeViewModel> BuildExtendedCapabilityItems(WiFi_Model wiFiModel)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[0])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752933), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[2]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[1])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752783), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[9]), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[8])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[10])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 3)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), (object) WlanHelpers.FormatYesNo(wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_extended_capabilities.Bits[11])), ElementTreeBuilder.FormatExtendedCapabilityInfo(wiFiModel, 4)));
    }
    catch (Exception ex)
    {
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

  public static string FormatMcsSetEntry(BitArray bitArray, int bit)
  {
    try
    {
      switch (bit)
      {
        case 0:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit0Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 1:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit1Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 2:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit2Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 3:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit3Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit4Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 5:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit5Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 6:
          BitArray bitArray1 = new BitArray(8);
          bitArray1[0] = bitArray[bit];
          bitArray1[1] = bitArray[bit + 1];
          byte[] numArray1 = new byte[1];
          bitArray1.CopyTo((Array) numArray1, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit6Label, (object) ElementTreeBuilder.ByteTable212[numArray1[0]], (object) WlanHelpers.ToHexString(numArray1));
        case 8:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit8Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 9:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit9Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 10:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.McsBit10Label, (object) LookupTables.SupportedText[bitArray[bit]]);
        case 11:
          BitArray bitArray2 = new BitArray(8);
          bitArray2[0] = bitArray[bit];
          bitArray2[1] = bitArray[bit + 1];
          byte[] numArray2 = new byte[1];
          bitArray2.CopyTo((Array) numArray2, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit11Label, (object) ElementTreeBuilder.ByteTable213[numArray2[0]], (object) WlanHelpers.ToHexString(numArray2));
        case 13:
          BitArray bitArray3 = new BitArray(8);
          bitArray3[0] = bitArray[bit];
          bitArray3[1] = bitArray[bit + 1];
          byte[] numArray3 = new byte[1];
          bitArray3.CopyTo((Array) numArray3, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit13Label, (object) ElementTreeBuilder.ByteTable213[numArray3[0]], (object) WlanHelpers.ToHexString(numArray3));
        case 15:
          BitArray bitArray4 = new BitArray(8);
          bitArray4[0] = bitArray[bit];
          bitArray4[1] = bitArray[bit + 1];
          byte[] numArray4 = new byte[1];
          bitArray4.CopyTo((Array) numArray4, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit15Label, (object) ElementTreeBuilder.ByteTable213[numArray4[0]], (object) WlanHelpers.ToHexString(numArray4));
        case 17:
          BitArray bitArray5 = new BitArray(8);
          bitArray5[0] = bitArray[bit];
          bitArray5[1] = bitArray[bit + 1];
          byte[] numArray5 = new byte[1];
          bitArray5.CopyTo((Array) numArray5, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit17Label, (object) ElementTreeBuilder.ByteTable214[numArray5[0]], (object) WlanHelpers.ToHexString(numArray5));
        case 19:
          BitArray bitArray6 = new BitArray(8);
          bitArray6[0] = bitArray[bit];
          bitArray6[1] = bitArray[bit + 1];
          byte[] numArray6 = new byte[1];
          bitArray6.CopyTo((Array) numArray6, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit19Label, (object) ElementTreeBuilder.ByteTable217[numArray6[0]], (object) WlanHelpers.ToHexString(numArray6));
        case 21:
          BitArray bitArray7 = new BitArray(8);
          bitArray7[0] = bitArray[bit];
          bitArray7[1] = bitArray[bit + 1];
          byte[] numArray7 = new byte[1];
          bitArray7.CopyTo((Array) numArray7, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit21Label, (object) ElementTreeBuilder.ByteTable217[numArray7[0]], (object) WlanHelpers.ToHexString(numArray7));
        case 23:
          BitArray bitArray8 = new BitArray(8);
          bitArray8[0] = bitArray[bit];
          bitArray8[1] = bitArray[bit + 1];
          byte[] numArray8 = new byte[1];
          bitArray8.CopyTo((Array) numArray8, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit23Label, (object) ElementTreeBuilder.ByteTable217[numArray8[0]], (object) WlanHelpers.ToHexString(numArray8));
        case 25:
          BitArray bitArray9 = new BitArray(8);
          bitArray9[0] = bitArray[bit];
          bitArray9[1] = bitArray[bit + 1];
          byte[] numArray9 = new byte[1];
          bitArray9.CopyTo((Array) numArray9, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit25Label, (object) ElementTreeBuilder.ByteTable215[numArray9[0]], (object) WlanHelpers.ToHexString(numArray9));
        case 27:
          BitArray bitArray10 = new BitArray(8);
          bitArray10[0] = bitArray[bit];
          bitArray10[1] = bitArray[bit + 1];
          byte[] numArray10 = new byte[1];
          bitArray10.CopyTo((Array) numArray10, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit27Label, (object) ElementTreeBuilder.ByteTable216[numArray10[0]], (object) WlanHelpers.ToHexString(numArray10));
        case 29:
          BitArray bitArray11 = new BitArray(8);
          bitArray11[0] = bitArray[bit];
          bitArray11[1] = bitArray[bit + 1];
          bitArray11[2] = bitArray[bit + 2];
          byte[] numArray11 = new byte[1];
          bitArray11.CopyTo((Array) numArray11, 0);
          return string.Format(StringTable.Get(1626751876), (object) ElementTreeBuilder.McsBit29Label, (object) ElementTreeBuilder.McsBit29Label, (object) WlanHelpers.ToHexString(numArray11));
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

  public static ObservableCollection<TreeNodeViewModel> BuildMcsSetItems(BitArray bitArray)
  {
    ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
    try
    {
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756481), (object) WlanHelpers.FormatYesNo(bitArray[0])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 0)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756593), (object) WlanHelpers.FormatYesNo(bitArray[1])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 1)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756129), (object) WlanHelpers.FormatYesNo(bitArray[2])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 2)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756113), (object) WlanHelpers.FormatYesNo(bitArray[3])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 3)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756161), (object) WlanHelpers.FormatYesNo(bitArray[4])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 4)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756273), (object) WlanHelpers.FormatYesNo(bitArray[5])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 5)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752899), (object) WlanHelpers.FormatYesNo(bitArray[7]), (object) WlanHelpers.FormatYesNo(bitArray[6])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 6)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626757889), (object) WlanHelpers.FormatYesNo(bitArray[8])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 8)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758001), (object) WlanHelpers.FormatYesNo(bitArray[9])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 9)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626758049), (object) WlanHelpers.FormatYesNo(bitArray[10])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 10)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626753013), (object) WlanHelpers.FormatYesNo(bitArray[12]), (object) WlanHelpers.FormatYesNo(bitArray[11])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 11)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752551), (object) WlanHelpers.FormatYesNo(bitArray[14]), (object) WlanHelpers.FormatYesNo(bitArray[13])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 13)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752617), (object) WlanHelpers.FormatYesNo(bitArray[16]), (object) WlanHelpers.FormatYesNo(bitArray[15])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 15)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752603), (object) WlanHelpers.FormatYesNo(bitArray[18]), (object) WlanHelpers.FormatYesNo(bitArray[17])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 17)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752653), (object) WlanHelpers.FormatYesNo(bitArray[20]), (object) WlanHelpers.FormatYesNo(bitArray[19])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 19)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752767), (object) WlanHelpers.FormatYesNo(bitArray[22]), (object) WlanHelpers.FormatYesNo(bitArray[21])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 21)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752289), (object) WlanHelpers.FormatYesNo(bitArray[24]), (object) WlanHelpers.FormatYesNo(bitArray[23])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 23)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752275), (object) WlanHelpers.FormatYesNo(bitArray[26]), (object) WlanHelpers.FormatYesNo(bitArray[25])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 25)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752325), (object) WlanHelpers.FormatYesNo(bitArray[28]), (object) WlanHelpers.FormatYesNo(bitArray[27])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 27)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626752439), (object) WlanHelpers.FormatYesNo(bitArray[31]), (object) WlanHelpers.FormatYesNo(bitArray[30]), (object) WlanHelpers.FormatYesNo(bitArray[29])), ElementTreeBuilder.FormatMcsSetEntry(bitArray, 29)));
    }
    catch (Exception ex)
    {
      WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
    }
    return observableCollection;
  }

  public static string FormatExtendedCapabilityFlag(WiFi_Model wiFiModel, int field)
  {
    try
    {
      switch (field)
      {
        case 0:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag0Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 1:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag1Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 2:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag2Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 3:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag3Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 4:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag4Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 5:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag5Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 6:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag6Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
        case 7:
          return string.Format(StringTable.Get(1626751815), (object) ElementTreeBuilder.ExtFlag7Label, (object) LookupTables.SupportedText[wiFiModel.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_asel_capabilities.Bits[field]]);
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
}
