/*
 * Turns parsed radiotap fields and the beacon/management header of a captured frame into
 * TreeNodeViewModel rows for a tree view. Each builder writes summary text into Details and adds
 * one child per bit or subfield through CreateItem or CreateBitmaskItem. Bit values index bool- or
 * byte-keyed lookup tables to get their labels. BuildBeaconNodes is the entry point for the
 * header: it caches a Beacon_Frame_Header on the packet, then adds nodes in a fixed order, each
 * read from fixed offsets of the same byte array. Most builders catch and log exceptions and
 * return a blank node, null or an empty collection, so callers must expect those in the tree.
 */
using Spectrum.Views;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;

public static partial class ElementTreeBuilder
{
   #region radioTap packets
   /// <summary>
   /// Builds the radiotap main-fields group. It starts with a blank node and swaps in the real one
   /// only at the end of the try block, so a failure anywhere returns an empty node rather than a
   /// partial one or null.
   /// </summary>
   private static TreeNodeViewModel BuildRadioTapMainNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.RadioTapMainFields header)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         // The raw timestamp goes through MicrosecondsToTimeSpan so the row can show the raw count
         // and the formatted duration side by side.
         TimeSpan duration = WlanHelpers.MicrosecondsToTimeSpan(header.TimestampValue());
         TreeNodeViewModel node = new TreeNodeViewModel() { ID = BaseId2 + 9, Name = StringTable.aca(1626757313), Details = string.Empty };

         ObservableCollection<TreeNodeViewModel> tv2_children = new ObservableCollection<TreeNodeViewModel>();
         tv2_children.Add(CreateItem(BaseId2 + 10, StringTable.aca(1626758957), header.TimestampValue().ToString() + StringTable.aca(1626758972) + duration.ToString(StringTable.aca(1626758966))));
         tv2_children.Add(CreateItem(BaseId2 + 11, StringTable.aca(1626758942), header.Accuracy().ToString()));
         // The pattern string lists the Unit bits from 3 down to 0, so the highest bit is printed
         // first. The value BitsToFirstByte packs from those bits indexes ByteTable006, so that
         // table needs an entry for every value the helper can return.
         tv2_children.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755832), WlanHelpers.FormatYesNo(header.Unit()[3]), WlanHelpers.FormatYesNo(header.Unit()[2]), WlanHelpers.FormatYesNo(header.Unit()[1]), WlanHelpers.FormatYesNo(header.Unit()[0])), StringTable.aca(1626759023) + ByteTable006[WlanHelpers.BitsToFirstByte(header.Unit(), 0, 3)]));
         // Same layout as the Unit row, but the SamplingPosition bits are mapped through
         // ByteTable007.
         tv2_children.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755763), WlanHelpers.FormatYesNo(header.SamplingPosition()[3]), WlanHelpers.FormatYesNo(header.SamplingPosition()[2]), WlanHelpers.FormatYesNo(header.SamplingPosition()[1]), WlanHelpers.FormatYesNo(header.SamplingPosition()[0])), StringTable.aca(1626759025) + ByteTable007[WlanHelpers.BitsToFirstByte(header.SamplingPosition(), 0, 3)]));
         // Is32BitCounter and AccuracyKnown are bools that key the LookupTables dictionaries
         // directly, so both true and false entries must exist.
         tv2_children.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786656), WlanHelpers.FormatYesNo(header.Is32BitCounter())), StringTable.aca(1626759003) + LookupTables.AdmissionControlStates[header.Is32BitCounter()]));
         tv2_children.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786674), WlanHelpers.FormatYesNo(header.AccuracyKnown())), StringTable.aca(1626759072) + LookupTables.YesNoStates[header.AccuracyKnown()]));

         // The children are attached only after every row has been built, so an exception in any
         // row leaves node unused.
         node.Children = tv2_children;
         // The main group is a container row, so its length and IE-number columns are hidden.
         node.LengthVisibility = false;
         node.IENumberVisibility = false;
         tv1 = node;
      }
      catch (System.Exception ex)
      {
         // A failure is logged with the caller's name and not rethrown. tv1 is still the blank
         // node from the start of the method.
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }
   /// <summary>
   /// Shows signal flag bits 4 through 18 only. Details joins the hex of FlagBytes with the names
   /// of the set bits in that range, as collected by CollectSetNames. FlagBits and IntTable010 must
   /// both reach index 18, or the initializer throws and the blank node is returned.
   /// </summary>
   private static TreeNodeViewModel BuildRadioTapSignalNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.RadioTapSignalFields header)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         // Everything is built in one object initializer, so any failing child leaves tv1 as the
         // blank node.
         tv1 = new TreeNodeViewModel()
         {
            ID = BaseId2 + 12,
            Name = StringTable.aca(1626759049),
            Details = String.Format(StringTable.aca(1626756781), WlanHelpers.ToHexString(header.FlagBytes), StringTable.aca(1626762507), CollectSetNames(IntTable010, header.FlagBits, 4, 18)),
            Children = new ObservableCollection<TreeNodeViewModel>()
         {
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626759069), WlanHelpers.FormatYesNo(header.FlagBits[4])), IntTable010[4]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[4]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626759155), WlanHelpers.FormatYesNo(header.FlagBits[5])), IntTable010[5]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[5]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758697), WlanHelpers.FormatYesNo(header.FlagBits[6])), IntTable010[6]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[6]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758671), WlanHelpers.FormatYesNo(header.FlagBits[7])), IntTable010[7]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[7]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758757), WlanHelpers.FormatYesNo(header.FlagBits[8])), IntTable010[8]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[8]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758747), WlanHelpers.FormatYesNo(header.FlagBits[9])), IntTable010[9]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[9]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758833), WlanHelpers.FormatYesNo(header.FlagBits[10])), IntTable010[10]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[10]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758807), WlanHelpers.FormatYesNo(header.FlagBits[11])), IntTable010[11]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[11]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758861), WlanHelpers.FormatYesNo(header.FlagBits[12])), IntTable010[12]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[12]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758435), WlanHelpers.FormatYesNo(header.FlagBits[13])), IntTable010[13]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[13]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758425), WlanHelpers.FormatYesNo(header.FlagBits[14])), IntTable010[14]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[14]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758527), WlanHelpers.FormatYesNo(header.FlagBits[15])), IntTable010[15]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[15]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758485), WlanHelpers.FormatYesNo(header.FlagBits[16])), IntTable010[16]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[16]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758539), WlanHelpers.FormatYesNo(header.FlagBits[17])), IntTable010[17]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[17]]),
             CreateBitmaskItem(0, string.Format(StringTable.aca(1626758625), WlanHelpers.FormatYesNo(header.FlagBits[18])), IntTable010[18]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[header.FlagBits[18]])
         },
            LengthVisibility = false,
            IENumberVisibility = false
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }
   /// <summary>
   /// Builds the hardware-address node. The first three bytes form a prefix for the vendor lookup,
   /// and the fourth byte is shown as a number from 0 to 255, so mac needs at least four bytes.
   /// Unlike the other builders it returns null on failure and uses the fixed ID 10001.
   /// </summary>
   private static TreeNodeViewModel BuildPacketNode(byte[] mac)
   {
      try
      {
         // Only bytes 0 to 2 go into the MacAddress used for the vendor lookup.
         MacAddress pa = new MacAddress(WlanHelpers.SliceBytes(mac, 0, 3));
         string manufacturer = AnalyzerPage.AnalyzerStore.LookupVendor(pa);
         // When the lookup finds nothing (an empty string), the prefix text is shown instead, with
         // colons turned into hyphens. For example, 00:1A:2B would display as 00-1A-2B.
         if (manufacturer == string.Empty)
            manufacturer = pa.ToString().Replace(':', '-');

         // mac[3] is widened to int before ToString, so byte 0x2F shows as 47.
         int mac_Number = mac[3];

         return new TreeNodeViewModel()
         {
            ID = 10001,
            IENumber = 0,
            Length = mac.Length,
            Name = StringTable.aca(1626758599),
            Details = manufacturer,

            Children = new ObservableCollection<TreeNodeViewModel>() {
              CreateItem(BaseId2 + 13, StringTable.aca(1626758191), string.Format(StringTable.aca(1626756781), pa, StringTable.aca(1626762507), manufacturer)),
              CreateItem(BaseId2 + 14, StringTable.aca(1626758193), mac_Number.ToString()),
              CreateItem(BaseId2 + 15, StringTable.aca(1626758173), string.Format(StringTable.aca(1626758247), mac.Length)),
              CreateBytesItem(mac, StringTable.aca(1626758263))},
            LengthVisibility = true,
            IENumberVisibility = false
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return null;
   }
   /// <summary>
   /// Formats a standalone timestamp row the same way as the timestamp row of the main radiotap
   /// group: the raw value, then the TimeSpan text. Returns null if the conversion or formatting
   /// throws.
   /// </summary>
   static TreeNodeViewModel BuildTimestampNode(ulong Date)
   {
      try
      {
         TimeSpan res = WlanHelpers.MicrosecondsToTimeSpan(Date);
         return CreateItem(BaseId2 + 16, StringTable.aca(1626758232), Date.ToString() + StringTable.aca(1626758972) + res.ToString(StringTable.aca(1626758966)));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Builds the radiotap flags row. Details is assembled in three parts: the name of bit 0 if set,
   /// then bit 1 written out with one of two strings whether or not it is set, then the names of
   /// the set bits 2 to 7. A separator is placed only between non-empty parts.
   /// </summary>
   private static TreeNodeViewModel BuildRadioTapFlagsNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.FlagsField flags)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         // A range of 0 to 0 makes CollectSetNames look at bit 0 alone, giving either its name or
         // an empty string.
         string details = CollectSetNames(IntTable011, flags.Bits, 0, 0);
         if (details != string.Empty)
         {
            // Bit 1's text always follows, so a separator is needed whenever bit 0 contributed a
            // name.
            details = details + StringTable.aca(1626762507);
         }
         // Bit 1 is spelled out with two fixed strings instead of the yes/no labels, both here and
         // in its child row, so its text appears even when the bit is clear.
         details = details + IntTable011[1] + StringTable.aca(1626857088) + (flags.Bits[1] ? StringTable.aca(1626758328) : StringTable.aca(1626758319));
         // For example, with bits 0 and 3 set and bit 1 clear, the three parts are bit 0's name,
         // bit 1's clear-state text and bit 3's name, joined by two separators.
         string details2 = CollectSetNames(IntTable011, flags.Bits, 2, 7);
         if (details2 != string.Empty)
         {
            // The separator is added only when both the earlier text and details2 have content, so
            // the joined string never starts or ends with one.
            if (details != string.Empty)
            {
               details = details + StringTable.aca(1626762507);
            }
         }
         details = details + details2;
         tv1 = new TreeNodeViewModel()
         {
            ID = BaseId2 + 17,
            Name = StringTable.aca(1626790692),
            Details = String.Format(StringTable.aca(1626756781), WlanHelpers.ToHexString(flags.Bytes), StringTable.aca(1626762507), details),
            Children = new ObservableCollection<TreeNodeViewModel>()
            {
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626786656), WlanHelpers.FormatYesNo(flags.Bits[0])), IntTable011[0]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[0]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626786674), WlanHelpers.FormatYesNo(flags.Bits[1])), IntTable011[1]+StringTable.aca(1626857088)+(flags.Bits[1] ? StringTable.aca(1626758328) : StringTable.aca(1626758319))),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626786628), WlanHelpers.FormatYesNo(flags.Bits[2])), IntTable011[2]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[2]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626786646), WlanHelpers.FormatYesNo(flags.Bits[3])), IntTable011[3]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[3]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626755433), WlanHelpers.FormatYesNo(flags.Bits[4])), IntTable011[4]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[4]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626755451), WlanHelpers.FormatYesNo(flags.Bits[5])), IntTable011[5]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[5]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626755405), WlanHelpers.FormatYesNo(flags.Bits[6])), IntTable011[6]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[6]]),
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(flags.Bits[7])), IntTable011[7]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[flags.Bits[7]])
            },
            LengthVisibility = false,
            IENumberVisibility = false
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }
   /// <summary>
   /// Shows channel bits 4 through 15 with the names from IntTable009. Details is the hex of the
   /// channel bytes plus the names of the set bits in that range. Bits below 4 get no row.
   /// </summary>
   private static TreeNodeViewModel BuildRadioTapChannelNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.ChannelAntennaFlagsField channel)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         tv1 = new TreeNodeViewModel()
         {
            ID = BaseId2 + 18,
            Name = StringTable.aca(1626758278),
            Details = String.Format(StringTable.aca(1626756781), WlanHelpers.ToHexString(channel.Bytes), StringTable.aca(1626762507), CollectSetNames(IntTable009, channel.Bits, 4, 15)),
            Children = new ObservableCollection<TreeNodeViewModel>()
            {
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626756038), WlanHelpers.FormatYesNo(channel.Bits[4])), IntTable009[4]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[4]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755618), WlanHelpers.FormatYesNo(channel.Bits[5])), IntTable009[5]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[5]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755598), WlanHelpers.FormatYesNo(channel.Bits[6])), IntTable009[6]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[6]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755690), WlanHelpers.FormatYesNo(channel.Bits[7])), IntTable009[7]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[7]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755702), WlanHelpers.FormatYesNo(channel.Bits[8])), IntTable009[8]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[8]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755469), WlanHelpers.FormatYesNo(channel.Bits[9])), IntTable009[9]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[9]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755561), WlanHelpers.FormatYesNo(channel.Bits[10])), IntTable009[10]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[10]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755573), WlanHelpers.FormatYesNo(channel.Bits[11])), IntTable009[11]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[11]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755537), WlanHelpers.FormatYesNo(channel.Bits[12])), IntTable009[12]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[12]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755133), WlanHelpers.FormatYesNo(channel.Bits[13])), IntTable009[13]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[13]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755097), WlanHelpers.FormatYesNo(channel.Bits[14])), IntTable009[14]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[14]]),
               CreateBitmaskItem(0, string.Format(StringTable.aca(1626755173), WlanHelpers.FormatYesNo(channel.Bits[15])), IntTable009[15]+StringTable.aca(1626857088)+LookupTables.YesNoLabels[channel.Bits[15]])
            },
            LengthVisibility = false,
            IENumberVisibility = false
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }
   /// <summary>
   /// Builds the antenna row, which examines only bit 1. Details is the hex of the bytes, with a
   /// fixed suffix added when that bit is set, and there is a single child row for it.
   /// </summary>
   private static TreeNodeViewModel BuildRadioTapAntennaNode(WinFi.Shared.PCAP.Elements.Radio_Tap_Header.RadioTapAntennaFields antenna)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         string details = WlanHelpers.ToHexString(antenna.Bytes);
         // Bits must have at least two entries, or this index throws and the blank node is
         // returned.
         bool isBitOneSet = antenna.Bits[1];
         if (isBitOneSet)
         {
            details = details + StringTable.aca(1626758378);
         }
         tv1 = new TreeNodeViewModel()
         {
            ID = BaseId2 + 19,
            Name = StringTable.aca(1626790861),
            Details = details,
            Children = new ObservableCollection<TreeNodeViewModel>()
            {
                CreateBitmaskItem(0, string.Format(StringTable.aca(1626758384), WlanHelpers.FormatYesNo(antenna.Bits[1])), StringTable.aca(1626758358)+LookupTables.YesNoLabels[antenna.Bits[1]])
            },
            LengthVisibility = false,
            IENumberVisibility = false
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }
   /// <summary>
   /// Entry point for the frame header rows. If the packet has no cached header but a BSS entry
   /// exists, one is built from that entry and stored on the packet, so later calls reuse it. With
   /// no header at all, the method returns an empty collection and leaves summary untouched.
   /// </summary>
   public static ObservableCollection<TreeNodeViewModel> BuildBeaconNodes(WinFi.WiFi_Model wifi_MODEL, ref string summary)
   {
      ObservableCollection<TreeNodeViewModel> tv = new ObservableCollection<TreeNodeViewModel>();
      try
      {
         // The null check on beacon_frame_header means an existing header is never replaced by one
         // rebuilt from the BSS entry.
         if (wifi_MODEL.BSSEntry != null && wifi_MODEL.Packet.beacon_frame_header == null)
         {
            wifi_MODEL.Packet.beacon_frame_header = new WinFi.Shared.PCAP.Elements.Beacon_Frame_Header(wifi_MODEL.BSSEntry, 0);
         }

         if (wifi_MODEL.Packet.beacon_frame_header != null)
         {
            // summary is cleared only when there is a header to display.
            summary = string.Empty;

            // Byte 0 of the header keys ByteTable072 inside BuildByteNode, so any of the 256 byte
            // values must be a valid key there.
            tv.Add(BuildByteNode(wifi_MODEL.Packet.beacon_frame_header.bytes[0]));

            // The frame-control group shows the first control byte as hex in Details, and its
            // children break the control bits down by field.
            tv.Add(new TreeNodeViewModel()
            {
               ID = Value045,
               Name = StringTable.aca(1626786695),

               Details = FormatFrameControlBits(wifi_MODEL.Packet.beacon_frame_header.ControlFieldBits),
               Children = BuildFrameControlFieldNodes(wifi_MODEL.Packet.beacon_frame_header.ControlFieldBits),
               IENumberVisibility = false,
               LengthVisibility = false
            });

            // The rows below all read fixed offsets of the same bytes array, up to offset 23. The
            // array therefore needs at least 24 bytes, or those builders log the error and add
            // null entries to the collection.
            tv.Add(BuildFrameControlNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildDestinationAddressNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildBssidNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildSourceAddressNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildTransmitterAddressNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildAddress3Node(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildSequenceControlNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
            tv.Add(BuildQosControlNode(wifi_MODEL.Packet.beacon_frame_header.bytes));
         }
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv;
   }

   /// <summary>
   /// Builds one row whose text combines ByteTable072's entry for frameType with ByteToLabel's
   /// text. Returns null if the lookup or formatting throws.
   /// </summary>
   public static TreeNodeViewModel BuildByteNode(byte frameType)
   {
      try
      {
         return CreateItem(Value038, Text062, string.Format(StringTable.aca(1626755666), ByteTable072[frameType], ByteToLabel(frameType)));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Reads bytes 2 and 3. The bit row lists bits 0 through 14, and the value row shows the same
   /// two bytes as a number with the top bit masked off.
   /// </summary>
   public static TreeNodeViewModel BuildFrameControlNode(byte[] bytes)
   {
      try
      {
         byte[] durationBytes = WlanHelpers.SliceBytes(bytes, 2, 2);
         BitArray bits = WlanHelpers.ToBitArray(durationBytes);
         // BitConverter uses the host byte order. On a little-endian host, bytes 0x3A 0x81 give
         // 0x813A, and masking with 0x7FFF leaves 0x013A, which is 314.
         int value = BitConverter.ToUInt16(durationBytes, 0) & 0x7FFF;

         return CreateBitmaskItem(Value039, string.Format(StringTable.aca(1626751801), WlanHelpers.FormatYesNo(bits[0]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[4]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[7]), WlanHelpers.FormatYesNo(bits[8]), WlanHelpers.FormatYesNo(bits[9]), WlanHelpers.FormatYesNo(bits[10]), WlanHelpers.FormatYesNo(bits[11]), WlanHelpers.FormatYesNo(bits[12]), WlanHelpers.FormatYesNo(bits[13]), WlanHelpers.FormatYesNo(bits[14])), string.Format(StringTable.aca(1626751844), value));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Shows the six bytes at offsets 4 to 9 as hex text.
   /// </summary>
   public static TreeNodeViewModel BuildDestinationAddressNode(byte[] bytes)
   {
      try
      {
         byte[] address = WlanHelpers.SliceBytes(bytes, 4, 6);
         return CreateItem(Value040, Text057, BytesToHexString(address));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Shows the six bytes at offsets 4 to 9 as hex text under the Text058 label.
   /// </summary>
   public static TreeNodeViewModel BuildBssidNode(byte[] bytes)
   {
      try
      {
         byte[] address = WlanHelpers.SliceBytes(bytes, 4, 6);
         return CreateItem(Value041, Text058, BytesToHexString(address));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Shows the six bytes at offsets 10 to 15 as hex text.
   /// </summary>
   public static TreeNodeViewModel BuildSourceAddressNode(byte[] bytes)
   {
      try
      {
         byte[] address = WlanHelpers.SliceBytes(bytes, 10, 6);
         return CreateItem(Value042, Text059, BytesToHexString(address));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Shows the six bytes at offsets 10 to 15 as hex text under the Text060 label.
   /// </summary>
   public static TreeNodeViewModel BuildTransmitterAddressNode(byte[] bytes)
   {
      try
      {
         byte[] address = WlanHelpers.SliceBytes(bytes, 10, 6);
         return CreateItem(Value043, Text060, BytesToHexString(address));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Shows the six bytes at offsets 16 to 21 as hex text.
   /// </summary>
   public static TreeNodeViewModel BuildAddress3Node(byte[] bytes)
   {
      try
      {
         byte[] address = WlanHelpers.SliceBytes(bytes, 16, 6);
         return CreateItem(Value044, Text061, BytesToHexString(address));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Reads bytes 22 and 23. BitsToFirstByte packs the bits from position 0 into a number shown
   /// under Text070, and the bit pattern lists bits 3 down to 0, highest first.
   /// </summary>
   public static TreeNodeViewModel BuildSequenceControlNode(byte[] bytes)
   {
      try
      {
         byte[] sequenceBytes = WlanHelpers.SliceBytes(bytes, 22, 2);
         BitArray bits = WlanHelpers.ToBitArray(sequenceBytes);
         int fragmentNumber = WlanHelpers.BitsToFirstByte(bits, 0, 4);

         return CreateBitmaskItem(Value046, string.Format(StringTable.aca(1626756911), WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0])), string.Format(StringTable.aca(1626751815), Text070, fragmentNumber));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Reads bytes 22 and 23 as well. The bit pattern lists bits 15 down to 4, and the bits
   /// SliceBits takes from position 4 are packed by ReadBitsAsInt into the number shown under
   /// Text071.
   /// </summary>
   public static TreeNodeViewModel BuildQosControlNode(byte[] bytes)
   {
      try
      {
         byte[] sequenceBytes = WlanHelpers.SliceBytes(bytes, 22, 2);
         BitArray bits = WlanHelpers.ToBitArray(sequenceBytes);
         BitArray sequenceBits = WlanHelpers.SliceBits(bits, 4, 11);
         int sequenceNumber = ReadBitsAsInt(sequenceBits);

         return CreateBitmaskItem(Value047, string.Format(StringTable.aca(1626756865), WlanHelpers.FormatYesNo(bits[15]), WlanHelpers.FormatYesNo(bits[14]), WlanHelpers.FormatYesNo(bits[13]), WlanHelpers.FormatYesNo(bits[12]), WlanHelpers.FormatYesNo(bits[11]), WlanHelpers.FormatYesNo(bits[10]), WlanHelpers.FormatYesNo(bits[9]), WlanHelpers.FormatYesNo(bits[8]), WlanHelpers.FormatYesNo(bits[7]), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[4])), string.Format(StringTable.aca(1626751815), Text071, sequenceNumber));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
         return null;
      }
   }
   /// <summary>
   /// Packs up to 32 bits into one int. BitArray.CopyTo puts bit 0 in the least significant
   /// position, so the bits true, false, true give 5. An empty array gives 0.
   /// </summary>
   private static int ReadBitsAsInt(BitArray bits)
   {
      // A single int holds 32 bits, so a longer array is rejected here instead of failing inside
      // CopyTo. This method has no catch of its own, so its callers' handlers deal with the
      // exception.
      if (bits.Length > 32)
      {
         throw new ArgumentException(StringTable.aca(1626751828));
      }
      int[] value = new int[1];
      bits.CopyTo(value, 0);
      return value[0];
   }
   /// <summary>
   /// Describes one subfield of the frame-control bits, chosen by index: 0 packs bits 0 and 1, 2
   /// packs bits 2 and 3, and 4 packs bits 4 to 7. Each packed value goes into the low end of one
   /// byte. Any other index, or an exception, gives an empty string.
   /// </summary>
   public static string DescribeFrameControlField(BitArray bits, int index)
   {
      try
      {
         switch (index)
         {
            case 0:
               {
                  // Bit 0 becomes the low bit, so bit 0 set and bit 1 clear give 1, and both set
                  // give 3.
                  BitArray versionBits = new BitArray(8);
                  versionBits[0] = bits[0];
                  versionBits[1] = bits[1];
                  byte[] value = new byte[1];
                  versionBits.CopyTo(value, 0);
                  return string.Format(StringTable.aca(1626751815), Text053, value[0].ToString());
               }
            case 2:
               {
                  BitArray typeBits = new BitArray(8);
                  typeBits[0] = bits[2];
                  typeBits[1] = bits[3];
                  byte[] value = new byte[1];
                  typeBits.CopyTo(value, 0);
                  // The two-bit value, 0 to 3, keys ByteTable072, the same table BuildByteNode
                  // uses for a whole byte.
                  return string.Format(StringTable.aca(1626751876), Text054, ByteTable072[value[0]], value[0].ToString());
               }
            case 4:
               {
                  // Four bits in order give a value from 0 to 15. For example, bits 4 and 7 set
                  // give 1 + 8 = 9.
                  BitArray subtypeBits = new BitArray(8);
                  subtypeBits[0] = bits[4];
                  subtypeBits[1] = bits[5];
                  subtypeBits[2] = bits[6];
                  subtypeBits[3] = bits[7];
                  byte[] value = new byte[1];
                  subtypeBits.CopyTo(value, 0);
                  return string.Format(StringTable.aca(1626751815), Text055, value[0].ToString());
               }
         }
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return string.Empty;
   }
   /// <summary>
   /// Describes one frame-control bit or bit group by index. Indexes 0, 1 and 10 to 15 key bool
   /// tables with that bit. Indexes 2 and 9 pack several bits into a byte first. Any other index
   /// returns an empty string.
   /// </summary>
   public static string DescribeFrameControlBit(BitArray bits, int index)
   {
      try
      {
         switch (index)
         {
            case 0:
               return string.Format(StringTable.aca(1626751815), BitZeroLabel, FlagTable114[bits[index]]);
            case 1:
               return string.Format(StringTable.aca(1626751815), BitOneLabel, FlagTable115[bits[index]]);
            case 2:
               {
                  // Bits 2 and 3 become the two low bits and bit 9 becomes bit 7 of the byte. For
                  // example, all three set give 1 + 2 + 128 = 131, so the tables must have keys
                  // above 3.
                  BitArray typeBits = new BitArray(8);
                  typeBits[0] = bits[2];
                  typeBits[1] = bits[3];
                  typeBits[7] = bits[9];
                  byte[] value = new byte[1];
                  typeBits.CopyTo(value, 0);
                  // The state of bit 0 decides which table and label are used for the same packed
                  // value.
                  if (bits[0])
                  {
                     return string.Format(StringTable.aca(1626751876), SpectrumManagementLabel, ByteTable117[value[0]], WlanHelpers.ToHexString(value));
                  }
                  return string.Format(StringTable.aca(1626751876), ChannelAgilityLabel, ByteTable118[value[0]], WlanHelpers.ToHexString(value));
               }
            case 9:
               {
                  // The order is reversed here: bit 9 becomes the low bit and bit 8 the next one.
                  // So bit 9 set with bit 8 clear gives 1, and bit 8 set alone gives 2, as the key
                  // into ByteTable073.
                  BitArray dsBits = new BitArray(8);
                  dsBits[0] = bits[9];
                  dsBits[1] = bits[8];
                  byte[] value = new byte[1];
                  dsBits.CopyTo(value, 0);
                  return string.Format(StringTable.aca(1626751815), Text063, ByteTable073[value[0]]);
               }
            case 10:
               return string.Format(StringTable.aca(1626751815), Text064, FlagTable074[bits[10]]);
            case 11:
               return string.Format(StringTable.aca(1626751815), Text065, FlagTable075[bits[11]]);
            case 12:
               return string.Format(StringTable.aca(1626751815), Text066, FlagTable076[bits[12]]);
            case 13:
               return string.Format(StringTable.aca(1626751815), Text067, FlagTable077[bits[13]]);
            case 14:
               return string.Format(StringTable.aca(1626751815), Text068, FlagTable078[bits[14]]);
            case 15:
               return string.Format(StringTable.aca(1626751815), Text069, FlagTable079[bits[15]]);
         }
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return string.Empty;
   }
   /// <summary>
   /// Builds the children of the frame-control group. It adds rows for the fields at positions 0, 2
   /// and 4, then a flags group whose Details is the second byte (bits 8 to 15) in hex and whose
   /// children come from the BitArray overload of BuildCapabilityNodes. A null argument gives an
   /// empty collection.
   /// </summary>
   public static ObservableCollection<TreeNodeViewModel> BuildFrameControlFieldNodes(BitArray controlFieldBits)
   {
      ObservableCollection<TreeNodeViewModel> tv = new ObservableCollection<TreeNodeViewModel>();
      try
      {
         if (controlFieldBits != null)
         {
            BitArray flagBits = new BitArray(8);
            // Bits 8 to 15 are copied into positions 0 to 7, so CopyTo rebuilds the second control
            // byte. For example, bits 8 and 11 set give 0x09.
            for (int i = 0; i < 8; i++) flagBits[i] = controlFieldBits[8 + i];

            byte[] flagByte = new byte[1];
            flagBits.CopyTo(flagByte, 0);
            // Each pattern lists its bits highest first, matching how the field value is packed in
            // DescribeFrameControlField.
            tv.Add(CreateBitmaskItem(Value048, string.Format(StringTable.aca(1626751979), WlanHelpers.FormatYesNo(controlFieldBits[1]), WlanHelpers.FormatYesNo(controlFieldBits[0])), DescribeFrameControlField(controlFieldBits, 0)));
            tv.Add(CreateBitmaskItem(Value049, string.Format(StringTable.aca(1626751999), WlanHelpers.FormatYesNo(controlFieldBits[3]), WlanHelpers.FormatYesNo(controlFieldBits[2])), DescribeFrameControlField(controlFieldBits, 2)));
            tv.Add(CreateBitmaskItem(Value050, string.Format(StringTable.aca(1626755763), WlanHelpers.FormatYesNo(controlFieldBits[7]), WlanHelpers.FormatYesNo(controlFieldBits[6]), WlanHelpers.FormatYesNo(controlFieldBits[5]), WlanHelpers.FormatYesNo(controlFieldBits[4])), DescribeFrameControlField(controlFieldBits, 4)));
            tv.Add(new TreeNodeViewModel()
            {
               ID = Value051,
               Name = Text056,
               Details = WlanHelpers.ToHexString(flagByte),
               Children = BuildCapabilityNodes(controlFieldBits),
               IENumberVisibility = false,
               LengthVisibility = false
            });
         }
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv;
   }
   /// <summary>
   /// Rebuilds the first control byte from bits 0 to 7 and returns its hex text. Only bit 7 set
   /// gives the byte value 0x80. A null argument or an exception gives an empty string.
   /// </summary>
   public static string FormatFrameControlBits(BitArray controlFieldBits)
   {
      try
      {
         if (controlFieldBits != null)
         {
            BitArray firstByteBits = new BitArray(8);
            firstByteBits[0] = controlFieldBits[0];
            firstByteBits[1] = controlFieldBits[1];
            firstByteBits[2] = controlFieldBits[2];
            firstByteBits[3] = controlFieldBits[3];
            firstByteBits[4] = controlFieldBits[4];
            firstByteBits[5] = controlFieldBits[5];
            firstByteBits[6] = controlFieldBits[6];
            firstByteBits[7] = controlFieldBits[7];
            byte[] firstByte = new byte[1];
            firstByteBits.CopyTo(firstByte, 0);
            return WlanHelpers.ToHexString(firstByte);
         }
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return string.Empty;
   }
   /// <summary>
   /// Makes one row for bits 8 and 9 combined, then one row each for bits 10 to 15, with the text
   /// from DescribeFrameControlBit. There is no null check, but a null or short array throws inside
   /// the try, so the result is an empty or partly filled collection.
   /// </summary>
   public static ObservableCollection<TreeNodeViewModel> BuildCapabilityNodes(BitArray controlFieldBits)
   {
      ObservableCollection<TreeNodeViewModel> tv = new ObservableCollection<TreeNodeViewModel>();
      try
      {
         // Index 9 makes DescribeFrameControlBit pack bits 9 and 8 into a single value, so this
         // row covers both bits.
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626751979), WlanHelpers.FormatYesNo(controlFieldBits[9]), WlanHelpers.FormatYesNo(controlFieldBits[8])), DescribeFrameControlBit(controlFieldBits, 9)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786628), WlanHelpers.FormatYesNo(controlFieldBits[10])), DescribeFrameControlBit(controlFieldBits, 10)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626786646), WlanHelpers.FormatYesNo(controlFieldBits[11])), DescribeFrameControlBit(controlFieldBits, 11)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755433), WlanHelpers.FormatYesNo(controlFieldBits[12])), DescribeFrameControlBit(controlFieldBits, 12)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755451), WlanHelpers.FormatYesNo(controlFieldBits[13])), DescribeFrameControlBit(controlFieldBits, 13)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626755405), WlanHelpers.FormatYesNo(controlFieldBits[14])), DescribeFrameControlBit(controlFieldBits, 14)));
         tv.Add(CreateBitmaskItem(0, string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(controlFieldBits[15])), DescribeFrameControlBit(controlFieldBits, 15)));
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv;
   }
   /// <summary>
   /// Builds the tagged-parameters group with two children: one filled by the BuildCapabilityNodes
   /// overload that takes the model, and one that lists the information elements. The lengths 2 and
   /// 12 are fixed.
   /// </summary>
   public static TreeNodeViewModel BuildTaggedParametersNode(WinFi.WiFi_Model wifi_MODEL)
   {
      TreeNodeViewModel tv1 = new TreeNodeViewModel();
      try
      {
         tv1 = new TreeNodeViewModel()
         {
            ID = Value080,
            Name = StringTable.aca(1626751939),
            Length = 2,
            Details = string.Empty,
            Children = new ObservableCollection<TreeNodeViewModel>()
            {
               new TreeNodeViewModel()
               {
                  // The second child uses the element count both as its Length and at the start of
                  // its Details. Count() enumerates InformationElements, and if that throws, the
                  // blank node from the start is returned.
                  ID = Value081,
                  Name = StringTable.aca(1626751545),
                  Length = 12,
                  Details = string.Empty,
                  Children = BuildCapabilityNodes(wifi_MODEL),
                  IENumberVisibility = false,
                  LengthVisibility = true
               },
               new TreeNodeViewModel()
               {
                  ID = Value119,
                  Name = StringTable.aca(1626798061),
                  Length = wifi_MODEL.InformationElements.Count(),
                  Details = wifi_MODEL.InformationElements.Count().ToString() + StringTable.aca(1626797979),
                  Children = BuildInformationElementNodes(wifi_MODEL),
                  IENumberVisibility = false,
                  LengthVisibility = true
               }
            },
            IENumberVisibility = false,
            LengthVisibility = true
         };
      }
      catch (System.Exception ex)
      {
         WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
      }
      return tv1;
   }

   #endregion
}
