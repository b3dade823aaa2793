/*
 * Writes Wi-Fi scan data into a capture file through a PacketWriter, and can then zip the
 * temporary directory into the output path. Each export runs the same sequence. PrepareExportPaths
 * resolves the directories and the zip flag, and a PacketWriter is created on the app directory
 * and checked for readiness. A profile is loaded from the current view's reader or built from host
 * and timestamp details, and SwitchChannelAsync selects the stream type. Byte blocks are then
 * built and written, and FinishFileAsync writes the closing sections and closes the writer. The
 * five routines that write or copy catch any exception, log it under ExportTitle and return false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Syncfusion.Data;
using WinFi;
using WinFiApp = Spectrum.Views.WinFiApp;

public sealed class CaptureExporter2 : ExportBase {
    /// <summary>
    /// Title passed to every LogException call in this class.
    /// </summary>
    private static string ExportTitle = StringTable.Get(1626841824);

    /// <summary>
    /// Exports one model as a single indexed block. Returns true only when the possibly rewritten
    /// outputPath exists at the end.
    /// </summary>
    public static async Task<bool> ExportModelAsync(WiFi_Model model, string outputPath) {
        try {
            if (model == null) return false;

            var app_Dir   = string.Empty;
            var temp_Dir  = string.Empty;
            var zip_File  = false;
            // All four arguments go by ref, so PrepareExportPaths may replace outputPath and turn
            // zip_File on even though it starts false. The final existence check uses whatever
            // outputPath holds after this call.
            PrepareExportPaths(ref app_Dir, ref temp_Dir, ref outputPath, ref zip_File);

            var packet_Writer = new PacketWriter(app_Dir);
            // If the writer reports it is not ready, the export stops before any profile or data
            // is written.
            if (!packet_Writer.CheckReady()) {
                return false;
            }

            var wifi_Model       = model;
            // The host timestamp is treated as a tick count after UnixEpoch. A ticks unit is 100
            // ns, so a value of 10,000,000 gives the epoch plus one second.
            var createTime_Stamp = WinFiApp.UnixEpoch.AddTicks((long)wifi_Model.HostTimeStampValue);

            ProfileRecord meta_Data = null;
            // The profile comes from the reader of the view model matching the current file
            // format. A format outside these three leaves meta_Data null and falls through to the
            // built profile.
            var source_Provider     = WinFiApp.GetViewState().Current as ScanFilePlayer;

            if (source_Provider.File_Provider_Type == CaptureFormat.PCAPNG) {
                meta_Data = (WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.ReadProfile();
            } else if (source_Provider.File_Provider_Type == CaptureFormat.PCAP) {
                meta_Data = (WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.ReadProfile();
            } else if (source_Provider.File_Provider_Type == CaptureFormat.WinFiPacket) {
                meta_Data = (WinFiApp.GetViewState().Current as CaptureFileItem).reader.ReadProfile();
            }

            if (meta_Data != null) {
                // A loaded profile is kept as is, except that Value2 is set to 1 for the single
                // exported model.
                packet_Writer.LoadProfile(meta_Data);
                packet_Writer.GetProfile().Value2 = 1L;

            } else {
                // With no source profile, a fresh one is assembled from the assembly version, the
                // capture date and time, the upper-cased format name, the machine and user names,
                // the activation level and the zip flag. Value3 and Value4 both start at the
                // model's timestamp.
                packet_Writer.GetProfile().Tag     = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                packet_Writer.GetProfile().Title   = createTime_Stamp.ToShortDateString() + StringTable.Get(1626845920) + createTime_Stamp.ToLongTimeString();
                packet_Writer.GetProfile().Company = source_Provider.File_Provider_Type.ToString().ToUpper() + StringTable.Get(1626841605);
                packet_Writer.GetProfile().Product = Environment.MachineName;
                packet_Writer.GetProfile().Model   = Environment.UserName;
                packet_Writer.GetProfile().Flag1   = (byte)LicenseActivator.ActivationLevel2();
                packet_Writer.GetProfile().Flag2   = zip_File ? (byte)1 : (byte)0;
                packet_Writer.GetProfile().Value1  = 1L;
                packet_Writer.GetProfile().Value2  = 1L;
                packet_Writer.GetProfile().Value3  = (long)wifi_Model.HostTimeStampValue;
                packet_Writer.GetProfile().Value4  = (long)wifi_Model.HostTimeStampValue;
            }

            // Type 1, the record stream, is the default. A model that carries a BSSEntry switches
            // the export to type 0 BSS blocks.
            short stream_Type = 1;
            if (model.BSSEntry != null) {
                stream_Type = 0;
            }

            // The second argument matches the number of index entries written afterwards, which is
            // one here. The recorder and scan-list exports pass their index counts in this
            // position.
            await packet_Writer.SwitchChannelAsync(stream_Type, 1);

            // Offset is read before any data is written, so the index entry points at the position
            // where this block will begin.
            packet_Writer.GetPacketIndex().Entries.Add(new PacketIndexEntry {
                Index       = 0,
                Timestamp   = createTime_Stamp.ToLocalTime(),
                PacketCount = 1,
                Offset      = packet_Writer.GetWriter().BaseStream.Position
            });

            var Write_Status = new List<byte>();

            if (stream_Type == 0) {
                // Value4 only ever rises: it keeps the larger of its current value and this
                // model's timestamp.
                if ((long)model.HostTimeStampValue > packet_Writer.GetProfile().Value4) {
                    packet_Writer.GetProfile().Value4 = (long)model.HostTimeStampValue;
                }

                // The BSS entry structure is marshaled to bytes and paired with its IEs. Header
                // and body are then appended to the same buffer, header first.
                var packet_Two = new BssBlock {
                    Entry    = WlanBssEntryMarshaler.StructToBytes(model.BSSEntry.BaseEntry),
                    Elements = model.BSSEntry.IEs
                };

                AppendBlockHeader(Write_Status, packet_Two);
                AppendBlockBody(Write_Status, packet_Two);

            } else if (stream_Type == 1) {
                // A type 1 block is a 32-bit length record, then the built frame, then the record
                // bytes. The length excludes the length record itself, so a 40-byte frame with a
                // 200-byte payload stores 240.
                var Fragment_Pack = BeaconFrameBuilder.BuildFrame(StatusCodes.Code127);
                var Write_Packets = new List<byte>();
                Write_Packets.AddRange(packet_Writer.BuildRecord(model));

                var Byte_Payload = new byte[Write_Packets.Count];
                Write_Packets.CopyTo(0, Byte_Payload, 0, Write_Packets.Count);

                var Pack_Header = new Int32Record {
                    Value = Fragment_Pack.Length + Byte_Payload.Length
                };

                Write_Status.AddRange(Pack_Header.ToBytes());
                Write_Status.AddRange(Fragment_Pack);
                Write_Status.AddRange(Byte_Payload);
            }

            // The whole buffer goes out in one call. FinishFileAsync must complete and close the
            // writer before zipping, so the temporary directory holds a finished file.
            await packet_Writer.WriteBufferAsync(Write_Status);
            await FinishFileAsync(packet_Writer);

            if (zip_File) {
                ReportStatus(StringTable.Get(1626841632));
                // The archive is built from everything in temp_Dir. ZipFile.CreateFromDirectory
                // throws if outputPath already exists, which ends in the catch and a false result.
                ZipFile.CreateFromDirectory(temp_Dir, outputPath);
            }

            // Success is judged only by the output file existing, not by its contents.
            var verify_File = File.Exists(outputPath);

            return verify_File;

        } catch (Exception exception) {
            WinFiApp.LogException(ExportTitle, WinFiApp.GetCallerName(), exception);
        }

        return false;
    }

    /// <summary>
    /// Exports a list of records as one index entry. A null or empty list returns false before any
    /// path preparation or writing.
    /// </summary>
    public static async Task<bool> ExportRecordsAsync(RecordsList records, string outputPath, bool compress) {
        try {
            if (records == null) return false;
            if (records.Count == 0) return false;

            var app_Dir  = string.Empty;
            var temp_Dir = string.Empty;
            PrepareExportPaths(ref app_Dir, ref temp_Dir, ref outputPath, ref compress);

            var packet_Writer = new PacketWriter(app_Dir);
            if (!packet_Writer.CheckReady()) {
                return false;
            }

            // The creation time comes from the first record as listed. The blocks themselves are
            // written later in ascending timestamp order.
            var wifi_Model       = (WiFi_Model)records[0].Data;
            var createTime_Stamp = WinFiApp.UnixEpoch.AddTicks((long)wifi_Model.HostTimeStampValue);

            ProfileRecord meta_Data = null;
            // The default captureType is replaced by the adapter name for adapter providers, or by
            // the upper-cased format name plus a suffix for file providers.
            var captureType         = StringTable.Get(1626841655);

            if (WinFiApp.GetViewState().Provider_Type == ProviderKind.Adapter) {
                var adapter_Capture = WinFiApp.GetViewState().Current as AdapterCapture;
                captureType = adapter_Capture.Adapter_Name;

            } else {
                var source_Provider = WinFiApp.GetViewState().Current as ScanFilePlayer;
                captureType = source_Provider.File_Provider_Type.ToString().ToUpper() + StringTable.Get(1626841605);

                // A profile is read only when the current view reports metadata. Adapter captures
                // never read one, so they always use the built profile.
                if (WinFiApp.GetViewState().Current.Has_Meta_Data) {
                    if (source_Provider.File_Provider_Type == CaptureFormat.PCAPNG) {
                        meta_Data = (WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.ReadProfile();
                    } else if (source_Provider.File_Provider_Type == CaptureFormat.PCAP) {
                        meta_Data = (WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.ReadProfile();
                    } else if (source_Provider.File_Provider_Type == CaptureFormat.WinFiPacket) {
                        meta_Data = (WinFiApp.GetViewState().Current as CaptureFileItem).reader.ReadProfile();
                    }
                }
            }

            if (meta_Data != null) {
                packet_Writer.LoadProfile(meta_Data);
                // A loaded profile is reused with Value1 set to 1 and Value2 set to the record
                // count.
                packet_Writer.GetProfile().Value1 = 1L;
                packet_Writer.GetProfile().Value2 = records.Count;

            } else {
                packet_Writer.GetProfile().Tag     = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                packet_Writer.GetProfile().Title   = createTime_Stamp.ToShortDateString() + StringTable.Get(1626845920) + createTime_Stamp.ToLongTimeString();
                packet_Writer.GetProfile().Company = captureType;
                packet_Writer.GetProfile().Product = Environment.MachineName;
                packet_Writer.GetProfile().Model   = Environment.UserName;
                packet_Writer.GetProfile().Flag1   = (byte)LicenseActivator.ActivationLevel2();
                packet_Writer.GetProfile().Flag2   = compress ? (byte)1 : (byte)0;
                packet_Writer.GetProfile().Value1  = 1L;
                packet_Writer.GetProfile().Value2  = records.Count;
                packet_Writer.GetProfile().Value3  = (long)wifi_Model.HostTimeStampValue;
                packet_Writer.GetProfile().Value4  = (long)wifi_Model.HostTimeStampValue;
            }

            // The loop sets type 0 as soon as any model has a BSSEntry, and the check below sets
            // it back to 1 if any model lacks one. Type 0 therefore results only when every model
            // has a BSSEntry. For example, three models of which two have entries give type 1.
            short stream_Type = 1;
            var packet_List   = new List<WiFi_Model>();

            foreach (RecordEntry entry in records) {
                var model = (WiFi_Model)entry.Data;
                packet_List.Add(model);

                if (model.BSSEntry != null) {
                    stream_Type = 0;
                }
            }

            if (packet_List.Any(m => m.BSSEntry == null)) {
                stream_Type = 1;
            }

            await packet_Writer.SwitchChannelAsync(stream_Type, 1);

            // A single index entry covers every packet. PacketCount is a short, so counts above
            // 32,767 wrap to negative values in this field.
            packet_Writer.GetPacketIndex().Entries.Add(new PacketIndexEntry {
                Index       = 0,
                Timestamp   = createTime_Stamp.ToLocalTime(),
                PacketCount = (short)packet_List.Count(),
                Offset      = packet_Writer.GetWriter().BaseStream.Position
            });

            // step_Four counts packets from 1 for the progress message, giving "1 of N" through "N
            // of N".
            int step_Four    = 0;
            var Write_Status = new List<byte>();

            if (stream_Type == 0) {
                // Models are written in ascending HostTimeStampValue order, each as its own
                // header-and-body block in the shared buffer.
                foreach (var packet in packet_List.OrderBy(c => c.HostTimeStampValue)) {
                    step_Four++;

                    ReportStatus(string.Format(StringTable.Get(1626848809), step_Four, packet_List.Count));

                    if ((long)packet.HostTimeStampValue > packet_Writer.GetProfile().Value4) {
                        packet_Writer.GetProfile().Value4 = (long)packet.HostTimeStampValue;
                    }

                    var packet_Two = new BssBlock {
                        Entry    = WlanBssEntryMarshaler.StructToBytes(packet.BSSEntry.BaseEntry),
                        Elements = packet.BSSEntry.IEs
                    };

                    AppendBlockHeader(Write_Status, packet_Two);
                    AppendBlockBody(Write_Status, packet_Two);
                }

            } else if (stream_Type == 1) {
                // Every record is concatenated into one payload, so the type 1 output is a single
                // length-prefixed block holding one frame followed by all records.
                var Fragment_Pack = BeaconFrameBuilder.BuildFrame(StatusCodes.Code127);
                var Write_Packets = new List<byte>();

                foreach (var packet in packet_List.OrderBy(c => c.HostTimeStampValue)) {
                    step_Four++;

                    ReportStatus(string.Format(StringTable.Get(1626848809), step_Four, packet_List.Count));
                    Write_Packets.AddRange(packet_Writer.BuildRecord(packet));
                }

                var Byte_Payload = new byte[Write_Packets.Count];
                Write_Packets.CopyTo(0, Byte_Payload, 0, Write_Packets.Count);

                var Pack_Header = new Int32Record {
                    Value = Fragment_Pack.Length + Byte_Payload.Length
                };

                Write_Status.AddRange(Pack_Header.ToBytes());
                Write_Status.AddRange(Fragment_Pack);
                Write_Status.AddRange(Byte_Payload);
            }

            await packet_Writer.WriteBufferAsync(Write_Status);
            await FinishFileAsync(packet_Writer);

            if (compress) {
                ReportStatus(StringTable.Get(1626841632));
                ZipFile.CreateFromDirectory(temp_Dir, outputPath);
            }

            var verify_File = File.Exists(outputPath);

            return verify_File;

        } catch (Exception exception) {
            WinFiApp.LogException(ExportTitle, WinFiApp.GetCallerName(), exception);
        }

        return false;
    }

    /// <summary>
    /// Routes an export request. useRecorder wins regardless of the paths given. Otherwise the
    /// lower-cased source path is tested against the string-table extensions in order, and anything
    /// unmatched returns false. The compress flag is passed on to CopyCaptureFileAsync as its
    /// overwrite argument.
    /// </summary>
    public static async Task<bool> ExportByExtensionAsync(string sourcePath, string targetPath, bool useRecorder, bool compress) {
        if (useRecorder) {
            return await ExportRecorderAsync(targetPath, compress);
        }

        if (sourcePath.ToLower().EndsWith(StringTable.Get(1626863020))) {
            return await CopyCaptureFileAsync(sourcePath, targetPath, compress);
        }

        if (sourcePath.ToLower().EndsWith(StringTable.Get(1626851640))) {
            return await ExportScanListAsync(targetPath, compress);
        }

        // These two extensions go to the same scan-list export as the previous check.
        if (sourcePath.ToLower().EndsWith(StringTable.Get(1626851636)) ||
            sourcePath.ToLower().EndsWith(StringTable.Get(1626851586))) {
            return await ExportScanListAsync(targetPath, compress);
        }

        return false;
    }

    /// <summary>
    /// Exports the recorder's history with one index entry and one block per recorder index item.
    /// The profile's Value2 accumulates the packet counts starting from 0.
    /// </summary>
    private static async Task<bool> ExportRecorderAsync(string outputPath, bool compress) {
        try {
            var app_Dir  = string.Empty;
            var temp_Dir = string.Empty;
            PrepareExportPaths(ref app_Dir, ref temp_Dir, ref outputPath, ref compress);

            // PrepareExportPaths has already run at this point, so paths are prepared even when a
            // null or empty index makes the export return false.
            var index_List = GetRecorderIndex();

            if (index_List == null) return false;
            if (index_List.Count == 0) return false;

            var packet_Writer = new PacketWriter(app_Dir);
            if (!packet_Writer.CheckReady()) {
                return false;
            }

            // The profile always comes from the recorder. Value2 is reset here, then raised by
            // each entry's packet count below.
            packet_Writer.LoadProfile(WinFiApp.GetViewState().Recorder.GetProfile());
            packet_Writer.GetProfile().Value2 = 0L;

            // The second argument tells the writer how many index entries will follow.
            var stream_Type = GetStreamType();
            await packet_Writer.SwitchChannelAsync(stream_Type, index_List.Count());

            int step_Four = 0;

            foreach (var entry in index_List) {
                // The progress number is taken before step_Four is incremented, so it counts from
                // 0 here, unlike the record export, which counts from 1.
                ReportStatus(string.Format(StringTable.Get(1626849219), step_Four, packet_Writer.GetPacketIndex().TotalCount));

                // PacketCount stays 0 when no BSS blocks are found, or when no recorder record
                // matches this timestamp.
                var index_Entry = new PacketIndexEntry {
                    Index       = step_Four,
                    Timestamp   = entry.Timestamp,
                    PacketCount = 0,
                    Offset      = packet_Writer.GetWriter().BaseStream.Position
                };

                var Write_Status = new List<byte>();

                if (stream_Type == 0) {
                    var bss_Blocks = GetBssBlocks(entry.Timestamp);
                    index_Entry.PacketCount = (short)bss_Blocks.Count();
                    packet_Writer.GetProfile().Value2 += index_Entry.PacketCount;

                    foreach (var packet_Two in bss_Blocks) {
                        AppendBlockHeader(Write_Status, packet_Two);
                        AppendBlockBody(Write_Status, packet_Two);
                    }

                } else if (stream_Type == 1) {
                    var Fragment_Pack = BeaconFrameBuilder.BuildFrame(StatusCodes.Code127);
                    var Write_Packets = new List<byte>();

                    // Only the first recorder record whose timestamp equals the index timestamp
                    // supplies frames, because the break stops the search after it. Its raw packet
                    // bytes are appended as they are, without going through BuildRecord.
                    foreach (var record in (WinFiApp.GetViewState().Recorder as ReportExporter).entries) {
                        if (record.GetTimestamp() == entry.Timestamp) {
                            index_Entry.PacketCount = (short)record.GetFrames().Count;
                            packet_Writer.GetProfile().Value2 += index_Entry.PacketCount;

                            foreach (var frame in record.GetFrames()) {
                                var raw_Data = frame.GetPacket().getRawData();
                                Write_Packets.AddRange(raw_Data);
                            }

                            break;
                        }
                    }

                    var Byte_Payload = new byte[Write_Packets.Count];
                    Write_Packets.CopyTo(0, Byte_Payload, 0, Write_Packets.Count);

                    var Pack_Header = new Int32Record {
                        Value = Fragment_Pack.Length + Byte_Payload.Length
                    };

                    Write_Status.AddRange(Pack_Header.ToBytes());
                    Write_Status.AddRange(Fragment_Pack);
                    Write_Status.AddRange(Byte_Payload);
                }

                // Each entry's buffer is written before its index entry is appended. The entry's
                // Offset was captured beforehand, so it marks the start of that buffer.
                await packet_Writer.WriteBufferAsync(Write_Status);

                // Incrementing here makes the next index entry's Index one higher, so the Index
                // values run 0, 1, 2 and so on in write order.
                step_Four++;
                packet_Writer.GetPacketIndex().Entries.Add(index_Entry);
            }

            // Once every index entry is collected, the stream is rewound to the end of the file
            // header so SendPayloadAsync writes there.
            packet_Writer.GetWriter().BaseStream.Position = packet_Writer.GetFileHeader().HeaderSize;
            await packet_Writer.SendPayloadAsync();
            await FinishFileAsync(packet_Writer);

            if (compress) {
                ReportStatus(StringTable.Get(1626841632));
                ZipFile.CreateFromDirectory(temp_Dir, outputPath);
            }

            var verify_File = File.Exists(outputPath);

            return verify_File;

        } catch (Exception exception) {
            WinFiApp.LogException(ExportTitle, WinFiApp.GetCallerName(), exception);
        }

        return false;
    }

    /// <summary>
    /// Exports the current file view's scan index list, always as stream type 1. Frames for each
    /// index position are loaded from the matching view model.
    /// </summary>
    private static async Task<bool> ExportScanListAsync(string outputPath, bool compress) {
        try {
            var app_Dir  = string.Empty;
            var temp_Dir = string.Empty;
            PrepareExportPaths(ref app_Dir, ref temp_Dir, ref outputPath, ref compress);

            var index_List = WinFiApp.GetViewState().Scan_Index_List;

            if (index_List == null) return false;
            if (index_List.Count == 0) return false;

            var packet_Writer = new PacketWriter(app_Dir);
            if (!packet_Writer.CheckReady()) {
                return false;
            }

            ProfileRecord meta_Data = null;
            var source_Provider     = WinFiApp.GetViewState().Current as ScanFilePlayer;

            if (source_Provider.File_Provider_Type == CaptureFormat.PCAPNG) {
                meta_Data = (WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.ReadProfile();
            } else if (source_Provider.File_Provider_Type == CaptureFormat.PCAP) {
                meta_Data = (WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.ReadProfile();
            } else if (source_Provider.File_Provider_Type == CaptureFormat.WinFiPacket) {
                meta_Data = (WinFiApp.GetViewState().Current as CaptureFileItem).reader.ReadProfile();
            }

            if (meta_Data != null) {
                packet_Writer.LoadProfile(meta_Data);
                // A loaded profile gets Value1 set to the number of index entries and Value2 reset
                // to 0 for accumulation.
                packet_Writer.GetProfile().Value1 = index_List.Count;
                packet_Writer.GetProfile().Value2 = 0L;

            } else {
                packet_Writer.GetProfile().Tag     = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The built profile takes its title from the first index entry. Value3 and Value4
                // are the ticks of the first and last entries, so they follow the list's order.
                // Value1 is not set on this path.
                packet_Writer.GetProfile().Title   = string.Concat(index_List[0].Timestamp.ToShortDateString(), StringTable.Get(1626845920), index_List[0].Timestamp.ToLongTimeString());
                packet_Writer.GetProfile().Company = string.Concat(source_Provider.File_Provider_Type.ToString().ToUpper(), StringTable.Get(1626841605));
                packet_Writer.GetProfile().Product = Environment.MachineName;
                packet_Writer.GetProfile().Model   = Environment.UserName;
                packet_Writer.GetProfile().Flag1   = (byte)LicenseActivator.ActivationLevel2();
                packet_Writer.GetProfile().Flag2   = compress ? (byte)1 : (byte)0;
                packet_Writer.GetProfile().Value2  = 0L;
                packet_Writer.GetProfile().Value3  = index_List[0].Timestamp.Ticks;
                packet_Writer.GetProfile().Value4  = index_List[index_List.Count - 1].Timestamp.Ticks;
            }

            // The stream type is fixed at 1 here, with one index entry per scan index item.
            await packet_Writer.SwitchChannelAsync(1, index_List.Count());

            int step_Four = 0;

            foreach (var entry in index_List) {
                ReportStatus(string.Format(StringTable.Get(1626849219), step_Four, packet_Writer.GetPacketIndex().TotalCount));

                var index_Entry = new PacketIndexEntry {
                    Index       = step_Four,
                    Timestamp   = entry.Timestamp,
                    PacketCount = 0,
                    Offset      = packet_Writer.GetWriter().BaseStream.Position
                };

                // A fresh frame and fresh buffers are built for every index entry, so each entry
                // becomes its own length-prefixed block.
                var Fragment_Pack = BeaconFrameBuilder.BuildFrame(StatusCodes.Code127);
                var Write_Status  = new List<byte>();
                var Write_Packets = new List<byte>();
                var frame_List    = new ObservableCollection<BeaconInfo>();

                if (source_Provider.File_Provider_Type == CaptureFormat.PCAPNG) {
                    // Frames are loaded by position (step_Four), not by the entry's timestamp, so
                    // the index list order must match the view's order. An unmatched format leaves
                    // the collection empty, producing a block with the frame only and PacketCount
                    // 0.
                    frame_List = (WinFiApp.GetViewState().Current as PcapngFileViewModel).LoadFrames(step_Four);
                } else if (source_Provider.File_Provider_Type == CaptureFormat.PCAP) {
                    frame_List = (WinFiApp.GetViewState().Current as PcapAdapterCapture).LoadFrames(step_Four);
                } else if (source_Provider.File_Provider_Type == CaptureFormat.WinFiPacket) {
                    frame_List = (WinFiApp.GetViewState().Current as CaptureFileItem).LoadFrames(step_Four);
                }

                index_Entry.PacketCount = (short)frame_List.Count;
                // Value2 grows by each entry's frame count. Three entries holding 5, 0 and 7
                // frames leave it at 12.
                packet_Writer.GetProfile().Value2 += frame_List.Count;

                foreach (var frame in frame_List) {
                    Write_Packets.AddRange(packet_Writer.BuildRecord(frame));
                }

                var Byte_Payload = new byte[Write_Packets.Count];
                Write_Packets.CopyTo(0, Byte_Payload, 0, Write_Packets.Count);

                // As in the other exports, the length counts the frame plus the payload but not
                // this 4-byte record.
                var Pack_Header = new Int32Record {
                    Value = Fragment_Pack.Length + Byte_Payload.Length
                };

                Write_Status.AddRange(Pack_Header.ToBytes());
                Write_Status.AddRange(Fragment_Pack);
                Write_Status.AddRange(Byte_Payload);

                await packet_Writer.WriteBufferAsync(Write_Status);

                step_Four++;
                packet_Writer.GetPacketIndex().Entries.Add(index_Entry);
            }

            // The stream is rewound to the end of the file header for SendPayloadAsync only after
            // all entries are indexed, matching the recorder export.
            packet_Writer.GetWriter().BaseStream.Position = packet_Writer.GetFileHeader().HeaderSize;
            await packet_Writer.SendPayloadAsync();
            await FinishFileAsync(packet_Writer);

            if (compress) {
                ReportStatus(StringTable.Get(1626841632));
                ZipFile.CreateFromDirectory(temp_Dir, outputPath);
            }

            var verify_File = File.Exists(outputPath);

            return verify_File;

        } catch (Exception exception) {
            WinFiApp.LogException(ExportTitle, WinFiApp.GetCallerName(), exception);
        }

        return false;
    }

    /// <summary>
    /// Copies or converts an existing capture file, deciding by whether its first four bytes match
    /// PrimaryStamp. The overwrite flag receives the compress flag from ExportByExtensionAsync.
    /// </summary>
    private static async Task<bool> CopyCaptureFileAsync(string sourcePath, string targetPath, bool overwrite) {
        try {
            if (!File.Exists(sourcePath)) {
                return false;
            }

            // Edited metadata is first passed back to the reader's SaveProfile before the source
            // file is opened.
            if (WinFiApp.GetViewState().Current.Meta_Data_UI_Model.IsEdited) {
                (WinFiApp.GetViewState().Current as ScanFilePlayer).reader.SaveProfile(
                    (WinFiApp.GetViewState().Current as ScanFilePlayer).reader.ReadProfile(), null);
            }

            var foreign_File = false;

            // The stamp is read as a little-endian Int32 by BinaryReader. A file shorter than four
            // bytes throws EndOfStreamException, which leads to the catch and a false result.
            using (var file_Stream = new FileStream(sourcePath, FileMode.Open)) {
                using (var file_Reader = new BinaryReader(file_Stream)) {
                    var file_Stamp = file_Reader.ReadInt32();
                    foreign_File = !(file_Stamp == BuildStamps.PrimaryStamp);
                }
            }

            // Four cases follow. With overwrite set, a foreign file is copied and a native file is
            // zipped. Without it, a native file is copied and a foreign file is extracted. The zip
            // and extract cases return the helper's result directly and skip the existence check.
            if (overwrite) {
                ReportStatus(StringTable.Get(1626841632));

                if (foreign_File) {
                    File.Copy(sourcePath, targetPath, true);
                } else {
                    return await Task.FromResult(ZipArchiveHelper.CreateZip(sourcePath, targetPath));
                }

            } else {
                ReportStatus(StringTable.Get(1626841759));

                if (!foreign_File) {
                    File.Copy(sourcePath, targetPath, true);
                } else {
                    return await Task.FromResult(ZipArchiveHelper.ExtractZip(sourcePath, targetPath));
                }
            }

            var verify_File = File.Exists(targetPath);

            return verify_File;

        } catch (Exception exception) {
            WinFiApp.LogException(ExportTitle, WinFiApp.GetCallerName(), exception);
        }

        return false;
    }

    /// <summary>
    /// Finishes the file. If the data buffer holds pending data, it is sealed at the end of the
    /// stream, its offset and length are recorded, and the trailer and then the body are sent. The
    /// record is always written at HeaderSize + Revision + section Size, and the writer is then
    /// closed.
    /// </summary>
    private static async Task FinishFileAsync(PacketWriter packet_Writer) {
        if (packet_Writer.GetDataBuffer().HasPendingData()) {
            // Seeking to Length places the sealed buffer after everything already written, and the
            // section's Offset is read from that end position.
            packet_Writer.GetWriter().BaseStream.Position = packet_Writer.GetWriter().BaseStream.Length;
            packet_Writer.GetDataBuffer().Seal();
            packet_Writer.GetSectionInfo().Offset = packet_Writer.GetWriter().BaseStream.Position;
            packet_Writer.GetSectionInfo().Length = packet_Writer.GetDataBuffer().Length;

            await packet_Writer.SendTrailerAsync();
            // The body is written right after the header and the profile's Revision bytes. For
            // example, HeaderSize 64 and Revision 128 put it at byte 192.
            packet_Writer.GetWriter().BaseStream.Position = packet_Writer.GetFileHeader().HeaderSize + packet_Writer.GetProfile().Revision;

            await packet_Writer.SendBodyAsync();
        }

        // This runs whether or not data was pending. With HeaderSize 64, Revision 128 and a
        // section Size of 32, the record lands at byte 224.
        packet_Writer.GetWriter().BaseStream.Position = packet_Writer.GetFileHeader().HeaderSize + packet_Writer.GetProfile().Revision + packet_Writer.GetSectionInfo().Size;

        await packet_Writer.SendRecordAsync();
        packet_Writer.Close();
    }
}
