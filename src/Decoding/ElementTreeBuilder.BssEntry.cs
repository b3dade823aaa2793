/*
 * Turns a scanned network's BSS entry and its radiotap header into trees of TreeNodeViewModel rows
 * for display. BuildBssDetails lists the BSS entry's fields as flat rows. BuildRadioTapDetails
 * first builds a radiotap header on the model when no captured packet exists. It then walks each
 * present-flags entry and appends one row or subtree per field that entry marks present, passing
 * nested fields to the builders below. The static counter BaseId2 is shared state:
 * BuildRadioTapDetails resets it from BaseId and advances it for each entry, and the flag-group
 * builders take their node IDs from its current value. Every builder catches and logs exceptions
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi.Shared.PCAP;
using WinFi.Shared.PCAP.Elements;

public static partial class ElementTreeBuilder
{
  /// <summary>
  /// Builds flat top-level rows, each with ID 0, from model.BSSEntry.BaseEntry and a few model
  /// strings, in a fixed display order. If any step throws, for example when BSSEntry is null, the
  /// exception is logged and the rows added so far are returned. The collection can therefore be
  /// empty or cut short, but it is never null.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildBssDetails (
    WinFi.WiFi_Model model)

  {
    ObservableCollection<TreeNodeViewModel> items = new ()
      ;

    try
    {
      // Integer division by 1000 drops any remainder, so 2412000 becomes 2412 and 2412345 also
      // becomes 2412.
      uint centerFrequency = model.BSSEntry.BaseEntry.chCenterFrequency / 1000U;
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762767), model.SSID));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762776), model.BSSEntry.BaseEntry.phyId.ToString ()));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762775), model.BSSID));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762851), WlanHelpers.DescribeBssType (model.BSSEntry.BaseEntry.dot11BssType)));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762864), WlanHelpers.DescribePhyType (model.BSSEntry.BaseEntry.dot11BssPhyType)));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762821), model.BSSEntry.BaseEntry.rssi.ToString () + StringTable.Get (1626818742)));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762846), model.BSSEntry.BaseEntry.linkQuality.ToString ()));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762915), model.BSSEntry.BaseEntry.inRegDomain.ToString ()));
      // Multiplying by 1.024 converts 802.11 time units, which are 1024 microseconds each, to
      // milliseconds; a beacon period of 100 is formatted as 102.4.
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762935), string.Format (StringTable.Get (1626762907), model.BSSEntry.BaseEntry.BeaconPeriod * 1.024)));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626832915), model.BSSEntry.BaseEntry.timestamp.ToString ()));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762902), model.BSSEntry.BaseEntry.hostTimestamp.ToString ()));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626763005), model.BSSEntry.BaseEntry.capabilityInformation.ToString ()));
      // The channel lookup receives centerFrequency times 1000, which is the raw value with its
      // remainder dropped by the earlier division. BuildRadioTapDetails uses the same times-1000
      // scaling for the radiotap channel.
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762968), string.Format (StringTable.Get (1626762543), centerFrequency, StringTable.Get(1626762507), WlanHelpers.ChannelFromFrequency(centerFrequency * 1000U))));
      // BasicRateSet has one separator text replaced with another before display. A null
      // BasicRateSet throws here, which ends the list at the previous row.
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762521), model.BasicRateSet.Replace (StringTable.Get (1626847199), StringTable.Get (1626762507))));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762605), model.BSSEntry.BaseEntry.ieOffset.ToString ()));
      items.Add (ElementTreeBuilder.CreateItem (0, StringTable.Get (1626762621), model.BSSEntry.BaseEntry.ieSize.ToString ()));
    }
    catch (Exception ex)
    {
      // Rows added before the failure stay in items and are returned below.
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return items;
  }

  /// <summary>
  /// Builds the radiotap subtree for a model and writes a one-line summary through summary. Rows
  /// for revision, pad and length always come first. The present-flags node and the field rows
  /// follow only when presentFlags has at least one entry, and only then is summary assigned;
  /// otherwise the caller's value is left unchanged. On any exception the error is logged and the
  /// rows collected so far are returned.
  /// </summary>
  public static ObservableCollection<TreeNodeViewModel> BuildRadioTapDetails (
    WinFi.WiFi_Model model,
    ref string summary)

  {
    ObservableCollection<TreeNodeViewModel> collection1 = new ()
      ;

    try
    {
      // With no captured packet, a Packet is created whose radiotap header is built from the BSS
      // entry, RSSI, noise, link quality and host timestamp. It is stored on the model, so later
      // calls reuse it instead of building it again.
      if (model.Packet == null)
      {
        model.Packet = new WinFi.Shared.PCAP.Packet ();
        model.Packet.radio_tap_header = new WinFi.Shared.PCAP.Elements.Radio_Tap_Header ();
        model.Packet.radio_tap_header.fake_RadioTapHeader (model.BSSEntry, model.RSSI, model.Noise, model.LinkQuality, model.HostTimeStampValue);
      }

      // BaseId2 restarts from BaseId on every call, and the helper builders read it to number
      // their nodes, so it has to be reset before any ID is produced. With BaseId 1000, the header
      // rows get 1001 to 1003 and the present-flags node gets 1004.
      ElementTreeBuilder.BaseId2 = ElementTreeBuilder.BaseId;
      collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 1, StringTable.Get (1626762571), model.Packet.radio_tap_header.revision.ToString ()));
      collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 2, StringTable.Get (1626762577), model.Packet.radio_tap_header.pad.ToString ()));
      collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 3, StringTable.Get (1626762656), model.Packet.radio_tap_header.length.ToString ()));
      if (model.Packet.radio_tap_header.presentFlags != null && model.Packet.radio_tap_header.presentFlags.Count > 0)
      {
        // Sets Index past the fixed header bytes and the present-flags words: 4 bytes for
        // revision, pad and length, plus 4 per present-flags entry, so two entries give 12. This
        // is set before BuildFieldList and the field getters below are called.
        model.Packet.radio_tap_header.Index = 4 + model.Packet.radio_tap_header.presentFlags.Count * 4;
        ObservableCollection<TreeNodeViewModel> collection2 = ElementTreeBuilder.BuildFieldList (model);
        // The summary reports revision, pad and length, plus how many rows BuildFieldList
        // produced, joined by the same separator text BuildBssDetails uses.
        summary = string.Format (StringTable.Get (1626762676), model.Packet.radio_tap_header.revision, StringTable.Get(1626762507), model.Packet.radio_tap_header.pad, StringTable.Get(1626762507), model.Packet.radio_tap_header.length, StringTable.Get(1626762507), collection2.Count);
        // This node holds BuildFieldList's rows as its children and shows their count in Details;
        // its length and IE number columns are hidden.
        collection1.Add (new TreeNodeViewModel ()
          {
            ID = ElementTreeBuilder.BaseId2 + 4,
            Name = StringTable.Get (1626762738),
            Details = collection2.Count.ToString () + StringTable.Get (1626762694),
            Children = collection2,
            LengthVisibility = false,
            IENumberVisibility = false
          });
        // Entries are handled in order. Within an entry, the flag checks run in a fixed sequence
        // and each getter is called only when its flag is set, so an entry with no recognised bits
        // adds nothing.
        foreach (Radio_Tap_Header.PresentField presentFlag in model.Packet.radio_tap_header.presentFlags)
        {
          // Advances the ID base by 50 per entry before any field row is made. With BaseId 1000,
          // the first entry's rate row is 1051 and its channel row is 1052. The flag-group
          // builders also read this value.
          ElementTreeBuilder.BaseId2 += 50;
          if (presentFlag.HasTsft ())
          {
            ulong macTimestamp = model.Packet.radio_tap_header.get_MACTimestamp ();
            collection1.Add (ElementTreeBuilder.BuildTimestampNode (macTimestamp));
          }

          if (presentFlag.HasFlags ())
          {
            Radio_Tap_Header.FlagsField flags = model.Packet.radio_tap_header.get_flags ();
            collection1.Add (ElementTreeBuilder.BuildRadioTapFlagsNode (flags));
          }

          if (presentFlag.HasRate ())
          {
            // get_dataRate returns a nullable value; when it has none, the rate row is skipped
            // entirely.
            double? nullable = model.Packet.radio_tap_header.get_dataRate ();
            if (nullable.HasValue)
              collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 1, StringTable.Get (1626762285), string.Format (StringTable.Get (1626762301), string.Format(StringTable.Get(1626762250), nullable).ToString())));
          }

          // A set channel flag yields two rows: this one gives the frequency and the derived
          // channel number, and the next check adds the channel flags subtree.
          if (presentFlag.HasChannel ())
          {
            uint channelFrequency = model.Packet.radio_tap_header.get_channelFrequency ();
            // The frequency is multiplied by 1000 before the channel lookup, matching what
            // BuildBssDetails passes; the uint product is unchecked.
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 2, StringTable.Get (1626762261), string.Format (StringTable.Get (1626762365), channelFrequency.ToString(), WlanHelpers.ChannelFromFrequency(channelFrequency * 1000U).ToString())));
          }

          if (presentFlag.HasChannel ())
          {
            Radio_Tap_Header.ChannelAntennaFlagsField channelAntennaFlags = model.Packet.radio_tap_header.get_channelAntennaFlags ();
            collection1.Add (ElementTreeBuilder.BuildRadioTapChannelNode (channelAntennaFlags));
          }

          // FHSS data is not decoded here; it is shown as a raw byte node from BuildRawPacketNode,
          // as are the TX flags, HE-MU, zero-length PSDU and TLV fields further down.
          if (presentFlag.HasFhss ())
          {
            Radio_Tap_Header.FhssField fhss = model.Packet.radio_tap_header.get_fhss ();
            collection1.Add (ElementTreeBuilder.BuildRawPacketNode (StringTable.Get (1626790669), fhss.Data));
          }

          if (presentFlag.HasDbmAntSignal ())
          {
            int antsignal = model.Packet.radio_tap_header.get_dbm_antsignal ();
            // Signal and noise share one format string and take ID offsets +3 and +4.
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 3, StringTable.Get (1626762317), string.Format (StringTable.Get (1626850455), antsignal)));
          }

          if (presentFlag.HasDbmAntNoise ())
          {
            int antnoise = model.Packet.radio_tap_header.get_dbm_antnoise ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 4, StringTable.Get (1626762320), string.Format (StringTable.Get (1626850455), antnoise)));
          }

          if (presentFlag.HasLockQuality ())
          {
            uint signalQuality = model.Packet.radio_tap_header.get_signalQuality ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 5, StringTable.Get (1626816396), signalQuality.ToString ()));
          }

          if (presentFlag.HasTxAttenuation ())
          {
            // Transmit attenuation, dB attenuation, dBm transmit power and the dB signal and noise
            // rows below all take BaseId2 + 100 as their ID.
            uint txAttenuation = model.Packet.radio_tap_header.get_tx_attenuation ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 100, StringTable.Get (1626762404), txAttenuation.ToString ()));
          }

          if (presentFlag.HasDbTxAttenuation ())
          {
            uint txAttenuation = model.Packet.radio_tap_header.get_db_tx_attenuation ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 100, StringTable.Get (1626762379), txAttenuation.ToString ()));
          }

          if (presentFlag.HasDbmTxPower ())
          {
            int dbmTxPower = model.Packet.radio_tap_header.get_dbm_tx_power ();
            // Transmit power is given the same unit suffix that BuildBssDetails appends to RSSI.
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 100, StringTable.Get (1626790795), dbmTxPower.ToString () + StringTable.Get (1626818742)));
          }

          if (presentFlag.HasAntenna ())
          {
            int antenna = model.Packet.radio_tap_header.get_antenna ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 6, StringTable.Get (1626794603), antenna.ToString ()));
          }

          if (presentFlag.HasDbAntSignal ())
          {
            int dbAntsignal = model.Packet.radio_tap_header.get_db_antsignal ();
            // The dB signal and noise values are given a suffix different from the dBm rows.
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 100, StringTable.Get (1626790812), dbAntsignal.ToString () + StringTable.Get (1626762387)));
          }

          if (presentFlag.HasDbAntNoise ())
          {
            int dbAntnoise = model.Packet.radio_tap_header.get_db_antnoise ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 100, StringTable.Get (1626790884), dbAntnoise.ToString () + StringTable.Get (1626762387)));
          }

          if (presentFlag.HasRxFlags ())
          {
            Radio_Tap_Header.RadioTapAntennaFields rxFlags = model.Packet.radio_tap_header.get_rx_flags ();
            collection1.Add (ElementTreeBuilder.BuildRadioTapAntennaNode (rxFlags));
          }

          if (presentFlag.HasTxFlags ())
          {
            Radio_Tap_Header.TxFlagsField txFlags = model.Packet.radio_tap_header.get_tx_flags ();
            collection1.Add (ElementTreeBuilder.BuildRawPacketNode (StringTable.Get (1626762477), txFlags.Data));
          }

          // The extended channel field produces three rows: the channel number, the formatted
          // frequency and the signal-fields subtree.
          if (presentFlag.HasXChannel ())
          {
            Radio_Tap_Header.RadioTapSignalFields xChannels = model.Packet.radio_tap_header.get_x_channels ();
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 7, StringTable.Get (1626762490), xChannels.GetChannel ().ToString ()));
            collection1.Add (ElementTreeBuilder.CreateItem (ElementTreeBuilder.BaseId2 + 8, StringTable.Get (1626762433), string.Format (StringTable.Get (1626755881), xChannels.GetFrequency())));
            collection1.Add (ElementTreeBuilder.BuildRadioTapSignalNode (xChannels));
          }

          if (presentFlag.HasMcs ())
          {
            // BuildExtendedFlagGroup expands the MCS data and numbers its nodes from this entry's
            // BaseId2, at +20 and +21.
            Radio_Tap_Header.ExtendedFlagGroup mcs = model.Packet.radio_tap_header.get_mcs ();
            collection1.Add (ElementTreeBuilder.BuildExtendedFlagGroup (mcs));
          }

          if (presentFlag.HasAmpdu ())
          {
            Radio_Tap_Header.AmpduField ampdu = model.Packet.radio_tap_header.get_ampdu ();
            collection1.Add (ElementTreeBuilder.BuildTimestampNode (ampdu));
          }

          if (presentFlag.HasVht ())
          {
            // BuildPresentFlagGroup expands this group and numbers its nodes BaseId2 + 40 to + 42.
            Radio_Tap_Header.PresentFlagGroup vht = model.Packet.radio_tap_header.get_vht ();
            collection1.Add (ElementTreeBuilder.BuildPresentFlagGroup (vht));
          }

          if (presentFlag.HasTimestamp ())
          {
            Radio_Tap_Header.RadioTapMainFields timestamp = model.Packet.radio_tap_header.get_timestamp ();
            collection1.Add (ElementTreeBuilder.BuildRadioTapMainNode (timestamp));
          }

          if (presentFlag.HasHe ())
          {
            Radio_Tap_Header.ExtendedFields he = model.Packet.radio_tap_header.get_he ();
            collection1.Add (ElementTreeBuilder.BuildExtendedNode (he));
          }

          if (presentFlag.HasHeMu ())
          {
            Radio_Tap_Header.HeMuField heMu = model.Packet.radio_tap_header.get_he_mu ();
            collection1.Add (ElementTreeBuilder.BuildRawPacketNode (StringTable.Get (1626755879), heMu.Data));
          }

          if (presentFlag.HasZeroLengthPsdu ())
          {
            Radio_Tap_Header.ZeroLengthPsduField length_psdu = model.Packet.radio_tap_header.get_0_length_psdu ();
            collection1.Add (ElementTreeBuilder.BuildRawPacketNode (StringTable.Get (1626755891), length_psdu.Data));
          }

          if (presentFlag.HasLSig ())
          {
            Radio_Tap_Header.HtFields lSig = model.Packet.radio_tap_header.get_l_sig ();
            collection1.Add (ElementTreeBuilder.BuildHtNode (lSig));
          }

          if (presentFlag.HasTlv ())
          {
            Radio_Tap_Header.TlvField tlv = model.Packet.radio_tap_header.get_tlv ();
            collection1.Add (ElementTreeBuilder.BuildRawPacketNode (StringTable.Get (1626755847), tlv.Data));
          }

          if (presentFlag.HasVendorNamespace ())
          {
            Radio_Tap_Header.VendorNamespaceField ns = model.Packet.radio_tap_header.get_vendor_ns ();
            // BuildPacketNode can return null for vendor data. That node is then not added, and
            // because nothing follows in the loop body, continue simply moves on to the next
            // entry.
            TreeNodeViewModel vendorNode = ElementTreeBuilder.BuildPacketNode (ns.Data);
            if (vendorNode == null)
              continue;
            collection1.Add (vendorNode);
          }
        }
      }
    }
    catch (Exception ex)
    {
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return collection1;
  }

  /// <summary>
  /// Wraps an opaque field as a node with the fixed ID 20000. Its Length is data.Length and it has
  /// a single bytes child. If building fails, for instance when data is null and data.Length
  /// throws, the exception is logged and null is returned.
  /// </summary>
  public static TreeNodeViewModel BuildRawPacketNode (
    string name,
    byte[] data)

  {
    try
    {
      return new TreeNodeViewModel ()
        {
          IsUnkown = false,
          ID = 20000,
          IENumber = 0,
          Length = data.Length,
          Name = name,
          Details = StringTable.Get (1626755857),
          Children = new ObservableCollection<TreeNodeViewModel> ()
      {
        ElementTreeBuilder.CreateBytesItem (data, StringTable.Get (1626755966))
      },
          LengthVisibility = true,
          IENumberVisibility = false
        };
    }
    catch (Exception ex)
    {
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return null;
  }

  /// <summary>
  /// Builds the node for the group returned by get_vht, with ID BaseId2 + 40. Its first child
  /// (BaseId2 + 41) lists nine known bits as yes/no bitmask rows. A decoded row follows for each
  /// known bit that is set, then one subtree for each user whose first MCS/NSS byte is non-zero.
  /// KnownFlags needs at least nine entries and the lookup tables must hold every key used. Any
  /// exception is logged and the empty result node is returned, discarding all children built so
  /// far.
  /// </summary>
  private static TreeNodeViewModel BuildPresentFlagGroup (
    Radio_Tap_Header.PresentFlagGroup flagGroup)

  {
    TreeNodeViewModel result = new TreeNodeViewModel ();
    try
    {
      // Each known-bit row pairs the yes/no state with the field name and a text from
      // KnownStateNames keyed by that same bool.
      ObservableCollection<TreeNodeViewModel> children = new (){new TreeNodeViewModel(){ID = ElementTreeBuilder.BaseId2 + 41, Name = StringTable.Get(1626755914), Details = string.Empty, Children = new ObservableCollection<TreeNodeViewModel>()
      {
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[0])), ElementTreeBuilder.IntTable030[0] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[0]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[1])), ElementTreeBuilder.IntTable030[1] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[1]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[2])), ElementTreeBuilder.IntTable030[2] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[2]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[3])), ElementTreeBuilder.IntTable030[3] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[3]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[4])), ElementTreeBuilder.IntTable030[4] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[4]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[5])), ElementTreeBuilder.IntTable030[5] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[5]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[6])), ElementTreeBuilder.IntTable030[6] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[6]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[7])), ElementTreeBuilder.IntTable030[7] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[7]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755702),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[8])), ElementTreeBuilder.IntTable030[8] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[8]])
      }, IENumberVisibility = false, LengthVisibility = false}};
      if (flagGroup.KnownFlags[0])
      {
        // The bit becomes 0 or 1 for display next to its name, while the name table itself is
        // looked up with the bool.
        int num = flagGroup.Flags[0] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[0], string.Format (StringTable.Get (1626755666), LookupTables.StbcNames[flagGroup.Flags[0]], num)));
      }

      if (flagGroup.KnownFlags[1])
      {
        int num = flagGroup.Flags[1] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[1], string.Format (StringTable.Get (1626755666), LookupTables.TxopPsNames[flagGroup.Flags[1]], num)));
      }

      if (flagGroup.KnownFlags[2])
      {
        int index = flagGroup.Flags[2] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[2], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.IntTable029[index], index)));
      }

      if (flagGroup.KnownFlags[3])
      {
        int num = flagGroup.Flags[3] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[3], string.Format (StringTable.Get (1626755666), LookupTables.SgiNsymNames[flagGroup.Flags[3]], num)));
      }

      if (flagGroup.KnownFlags[4])
      {
        int num = flagGroup.Flags[4] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[4], string.Format (StringTable.Get (1626755666), LookupTables.BoolStateNames[flagGroup.Flags[4]], num)));
      }

      if (flagGroup.KnownFlags[5])
      {
        int num = flagGroup.Flags[5] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[5], string.Format (StringTable.Get (1626755666), LookupTables.BoolStateNames[flagGroup.Flags[5]], num)));
      }

      if (flagGroup.KnownFlags[6])
      {
        // The first Bandwidth byte is used directly as an index into IntTable031. A value past the
        // end of that table throws, and the whole group falls back to the empty node.
        int index = flagGroup.Bandwidth[0];
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[6], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.IntTable031[index], index)));
      }

      if (flagGroup.KnownFlags[7])
      {
        // The first GroupId byte is shown as a plain number, without any table lookup.
        int groupId = flagGroup.GroupId[0];
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[7], groupId.ToString ()));
      }

      if (flagGroup.KnownFlags[8])
      {
        // BitConverter.ToUInt16 reads the first two bytes in the machine's byte order. On a
        // little-endian machine, bytes 0x34 then 0x12 give 0x1234, which is 4660. A PartialAid
        // shorter than two bytes throws.
        ushort partialAid = BitConverter.ToUInt16 (flagGroup.PartialAid, 0);
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.IntTable030[8], partialAid.ToString ()));
      }

      // A user subtree is added only when that user's first MCS/NSS byte is above zero, so any of
      // users 0 to 3 with a zero byte is left out.
      if (flagGroup.User0McsNss[0] > 0)
        children.Add (ElementTreeBuilder.BuildFieldNode (0, flagGroup.User0McsNss, flagGroup.User0Bits, flagGroup.Coding));
      if (flagGroup.User1McsNss[0] > 0)
        children.Add (ElementTreeBuilder.BuildFieldNode (1, flagGroup.User1McsNss, flagGroup.User1Bits, flagGroup.Coding));
      if (flagGroup.User2McsNss[0] > 0)
        children.Add (ElementTreeBuilder.BuildFieldNode (2, flagGroup.User2McsNss, flagGroup.User2Bits, flagGroup.Coding));
      if (flagGroup.User3McsNss[0] > 0)
        children.Add (ElementTreeBuilder.BuildFieldNode (3, flagGroup.User3McsNss, flagGroup.User3Bits, flagGroup.Coding));
      // Reached only after every child exists, so the fallback return below is reached only
      // through the catch.
      return new TreeNodeViewModel()
        {
          ID = ElementTreeBuilder.BaseId2 + 40,
          Name = StringTable.Get(1626790452),
          Details = string.Empty,
          Children = children,
          LengthVisibility = false,
          IENumberVisibility = false
        };
    }
    catch (Exception ex)
    {
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return result;
  }

  /// <summary>
  /// Builds the subtree for one user, numbered 0 to 3, with three bitmask rows: MCS from bits 4 to
  /// 7, NSS from bits 0 to 3, and the coding bit at position user. Every user's node gets ID
  /// BaseId2 + 42. Unlike the group builders, it returns the node as filled so far when an
  /// exception occurs, which can leave ID and Name set but Children empty.
  /// </summary>
  private static TreeNodeViewModel BuildFieldNode (
    int user,
    byte[] mcsNss,
    BitArray bits,
    BitArray coding)

  {
    TreeNodeViewModel node = new ();
    try
    {
      // Each four-bit field comes from the first byte returned by BitsToBytes, so mcs and nss lie
      // in 0 to 15, and BitPairNames must have an entry for every mcs value that occurs.
      int mcs = WlanHelpers.BitsToBytes (bits, 4, 4) [0];
      int nss = WlanHelpers.BitsToBytes (bits, 0, 4) [0];
      // coding holds one bit per user, selected by the user number. Its 0 or 1 value picks the
      // entry in IntTable034 and is also printed.
      int codingIndex = coding [user] ? 1 : 0;
      node.ID = ElementTreeBuilder.BaseId2 + 42;
      node.Name = string.Format (StringTable.Get (1626755746), user);
      node.Details = string.Empty;
      ObservableCollection<TreeNodeViewModel> observableCollection = new ();
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755763), WlanHelpers.FormatYesNo(bits[7]), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[4])), string.Format(StringTable.Get(1626755739), user, mcs, ElementTreeBuilder.BitPairNames[mcs])));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755832), WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0])), string.Format(StringTable.Get(1626755776), user, nss)));
      observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(ElementTreeBuilder.BitIndexNames[user], WlanHelpers.FormatYesNo(coding[user])), string.Format(StringTable.Get(1626755361), user, ElementTreeBuilder.IntTable034[codingIndex], codingIndex)));
      node.Children = observableCollection;
      node.IENumberVisibility = false;
      node.LengthVisibility = false;
    }
    catch (Exception ex)
    {
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return node;
  }

  /// <summary>
  /// Builds the MCS node with ID BaseId2 + 20. Its first child (BaseId2 + 21) lists seven known
  /// bits as yes/no rows, followed by decoded rows for known bits 0 to 4 only. Like
  /// BuildPresentFlagGroup, it logs any exception and returns an empty node, discarding the
  /// children built so far.
  /// </summary>
  private static TreeNodeViewModel BuildExtendedFlagGroup (
    Radio_Tap_Header.ExtendedFlagGroup flagGroup)

  {
    TreeNodeViewModel result = new ();
    try
    {
      ObservableCollection<TreeNodeViewModel> children = new (){new TreeNodeViewModel(){ID = ElementTreeBuilder.BaseId2 + 21, Name = StringTable.Get(1626755341), Details = string.Empty, Children = new ObservableCollection<TreeNodeViewModel>()
      {
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[0])), ElementTreeBuilder.FlagGroupNames[0] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[0]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[1])), ElementTreeBuilder.FlagGroupNames[1] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[1]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[2])), ElementTreeBuilder.FlagGroupNames[2] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[2]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[3])), ElementTreeBuilder.FlagGroupNames[3] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[3]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[4])), ElementTreeBuilder.FlagGroupNames[4] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[4]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[5])), ElementTreeBuilder.FlagGroupNames[5] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[5]]),
        ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405),  WlanHelpers.FormatYesNo(flagGroup.KnownFlags[6])), ElementTreeBuilder.FlagGroupNames[6] + StringTable.Get(1626857088) + LookupTables.KnownStateNames[flagGroup.KnownFlags[6]])
      }, IENumberVisibility = false, LengthVisibility = false}};
      if (flagGroup.KnownFlags[0])
      {
        // Known bit 0 is decoded from two bits of Flags starting at index 0. The resulting value,
        // 0 to 3, indexes IntTable028.
        int index = WlanHelpers.BitsToBytes(flagGroup.Flags, 0, 2)[0];
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.FlagGroupNames[0], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.IntTable028[index], index)));
      }

      if (flagGroup.KnownFlags[1])
      {
        // The first McsIndex byte is shown as a plain number, without any table lookup.
        int mcsIndex = flagGroup.McsIndex[0];
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.FlagGroupNames[1], mcsIndex.ToString ()));
      }

      if (flagGroup.KnownFlags[2])
      {
        // Known bits 2, 3 and 4 each map a single Flags bit to 0 or 1. That value indexes its own
        // name table and is printed beside the name.
        int index = flagGroup.Flags[2] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.FlagGroupNames[2], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.IntTable029[index], index)));
      }

      if (flagGroup.KnownFlags[3])
      {
        int index = flagGroup.Flags[3] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.FlagGroupNames[3], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.ChannelTypeNames[index], index)));
      }

      if (flagGroup.KnownFlags[4])
      {
        int index = flagGroup.Flags[4] ? 1 : 0;
        children.Add (ElementTreeBuilder.CreateItem (0, ElementTreeBuilder.FlagGroupNames[4], string.Format (StringTable.Get (1626755666), ElementTreeBuilder.IntTable034[index], index)));
      }

      return new TreeNodeViewModel()
        {
          ID = ElementTreeBuilder.BaseId2 + 20,
          Name = StringTable.Get(1626790874),
          Details = string.Empty,
          Children = children,
          LengthVisibility = false,
          IENumberVisibility = false
        };
    }
    catch (Exception ex)
    {
      WinFiApp.LogException (ElementTreeBuilder.LogSource, WinFiApp.GetCallerName (), ex);
    }

    return result;
  }
}
