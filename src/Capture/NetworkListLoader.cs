/*
 * Loads the beacon list stored for one index of an open capture, reading from the shared Reader at
 * the offset that the Records table gives for that index. GetNetworks picks a path by
 * Current.Source. Source 0 walks a run of header-prefixed BSS entries. Source 1 reads one
 * length-prefixed capture chunk and hands it to FrameParser. Both paths rebuild Feedback_Message
 * with one id hash per entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using WinFi.WLAN;
using Spectrum.Views;

public class NetworkListLoader : PacketLoader
{
    private static string tag = $"[WinFi.Tooltip_Window.cs] ";

    public NetworkListLoader() { }

    public ObservableCollection<BeaconInfo> GetNetworks(int index)
    {
        ObservableCollection<BeaconInfo> returnValue;

        try
        {
            // Cleared first, so an unknown source or an early failure leaves no text from an
            // earlier call.
            Feedback_Message = string.Empty;

            if (Current.Source == 0)
            {
                returnValue = HandlePrimary(index);
            }

            else if (Current.Source == 1)
            {
                returnValue = HandleSecondary(Current.Source, index);
            }

            else returnValue = new ObservableCollection<BeaconInfo>();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);

            // An exception escaping a handler yields an empty collection.
            returnValue = new ObservableCollection<BeaconInfo>();
        }

        return returnValue;
    }

    #region Reading
    /// <summary>
    /// Seeks to the first Records entry whose Index matches and reads its PacketCount frames. With
    /// no match the count stays 0, the result is empty and the stream position is not moved.
    /// </summary>
    private ObservableCollection<BeaconInfo> HandlePrimary(int searchedIndex)
    {
        ObservableCollection<BeaconInfo> BssCollection = new ObservableCollection<BeaconInfo>();

        try
        {
            int i;
            FrameHeader meta;
            short packetsMax = 0;

            int length;
            int size;

            WinFiBssEntry candidate;
            BeaconInfo model;

            bool condition;

            foreach (PacketIndexEntry offsetItem in Records.records)
            {
                condition = (offsetItem.Index == searchedIndex);

                if (condition)
                {
                    packetsMax = offsetItem.PacketCount;
                    Reader.BaseStream.Position = offsetItem.Offset;
                    break;
                }
            }

            // Loop packets
            for (i = 0; i < packetsMax; i++)
            {
                length = 0;
                size = 0;

                // read beacon packet
                meta = new FrameHeader();
                // Tag is the byte size of the marshalled BSS entry, and Value is the length of the
                // IE bytes that follow it.
                meta.ReadFrom(Reader);

                size = meta.Tag;
                length = meta.Value;

                // The long cast keeps the sum from overflowing int. Entries read before a bad
                // header are still returned.
                if (size < 0 || length < 0 || (long)size + length > Reader.BaseStream.Length - Reader.BaseStream.Position)
                    break;

                // Add others
                candidate = new WinFiBssEntry(WlanBssEntryMarshaler.BytesToStruct(Reader.ReadBytes(size)));
                candidate.IEs = Reader.ReadBytes(length);

                model = new BeaconInfo(candidate);
                BssCollection.Add(model);

                // The collection is declared outside the try, so an exception mid-loop still
                // returns the entries added so far.
                Feedback_Message += $"{BssCollection.ElementAt(BssCollection.Count - 1).GetIdHash()})  \r\n";
            }
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }

        return BssCollection;
    }

    #endregion

    #region Secondary/Side Reading
    private ObservableCollection<BeaconInfo> HandleSecondary(short source, int searchedIndex)
    {
        ObservableCollection<BeaconInfo> BssCollection = new ObservableCollection<BeaconInfo>();

        try
        {
            int v_Length;
            Int32Record lengthRecord;
            byte[] data;

            bool condition;

            // Find the corresponding offset value for the index
            foreach (PacketIndexEntry entry in Records.records)
            {
                condition = (entry.Index == searchedIndex);

                if (condition == true)
                {
                    // With no matching entry the position is left as is, so the reads below start
                    // wherever the reader last stopped.
                    Reader.BaseStream.Position = entry.Offset;

                    break;
                }
            }

            v_Length = 0;
            lengthRecord = new Int32Record();
            lengthRecord.ReadFrom(Reader);
            // The stored length includes the global header, so a value of GlobalHeaderLength + 500
            // leaves 500 payload bytes.
            v_Length = lengthRecord.Value - CaptureLimits.GlobalHeaderLength;

            InterfaceIndex = new PcapGlobalHeader(Reader.ReadBytes(CaptureLimits.GlobalHeaderLength)).Network;

            // InterfaceIndex is already updated when this check returns an empty collection.
            if (v_Length < 0 || v_Length > Reader.BaseStream.Length - Reader.BaseStream.Position)
                return BssCollection;

            data = Reader.ReadBytes(v_Length);
            BssCollection = FrameParser.ParseBeaconFrames(data, InterfaceIndex);

            Feedback_Message = string.Empty;

            if (BssCollection != null)
            {
                foreach (BeaconInfo item in BssCollection)
                {
                    Feedback_Message += $"{item.GetIdHash()})  \r\n";
                }
            }
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }

        return BssCollection;
    }
    #endregion
}
