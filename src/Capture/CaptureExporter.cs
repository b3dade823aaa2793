/*
 * Exports WiFi scan data to a capture file through PcapWriter, taking one model, a set of grid
 * records, the current index list, or an opened source capture. Each export follows the same
 * order. PreparePaths settles the output paths, and then a build stamp, a profile header, a
 * section header and an index placeholder are written, followed by the packet data. The stream is
 * then rewound to rewrite the header, section header and index table with their final values. An
 * optional trailer is appended at the end, and its offset and length are patched back into the
 * section header. Every method logs exceptions and returns false, so true means the gzip step or
 * the final existence check succeeded.
 */
using Syncfusion.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;

/// <summary>
/// WinFi Class Library - WinFiFileSaveClass
/// </summary>
public sealed class CaptureExporter : ExportBase
{
	/// <summary>
	/// Passed to LogException so that failures in every method below are tagged with this class.
	/// </summary>
	static string ClassName = nameof(CaptureExporter);

	/// <summary>
	/// Writes a single model. The header's packet-count field (Value2) is fixed at 1 because
	/// WriteModelAsync is called exactly once. The index list is read only to fill the header and
	/// the timestamps, and to reject an empty export.
	/// </summary>
	public async static Task<bool> SaveModelAsync(WinFi.WiFi_Model model, string targetPath)
	{
		try
		{
			if (model == null) return false;

			string fileName = string.Empty;
			string tempPath = string.Empty;
			// Compression is chosen by the lower-cased target path ending with a StringTable
			// string. PreparePaths takes this flag by ref, so it may still change it.
			bool compress = targetPath.ToLower().EndsWith(StringTable.Get(1626851803));
			// All four arguments are passed by ref. After this call fileName is the path
			// PcapWriter writes to, and targetPath is the path the final check or archive uses.
			ExportBase.PreparePaths(ref fileName, ref tempPath, ref targetPath, ref compress);

			// The index list comes from the shared view state, not from the model. Its first and
			// last timestamps go into the header.
			List<PacketIndexEntry> indexList = Spectrum.Views.WinFiApp.GetViewState().Scan_Index_List;

			if (indexList == null) return false;

			if (indexList.Count == 0) return false;

			// Construction alone does not guarantee an open output. IsEnabled is checked before
			// any bytes are written.
			PcapWriter writer = new PcapWriter(fileName);
			if (!writer.IsEnabled())
				return false;

			List<byte> buffer = new System.Collections.Generic.List<byte>();
			// The SecondaryStamp build header opens the file and comes before the profile header.
			buffer.AddRange(writer.BuildHeader(BuildStamps.SecondaryStamp));

			ProfileRecord header = null;

			ScanFilePlayer player = Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer;

			if (player.File_Provider_Type == CaptureFormat.PCAPNG)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.GetHeader();
			}
			else if ((player).File_Provider_Type == CaptureFormat.PCAP)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.GetHeader();
			}
			else if ((player).File_Provider_Type == CaptureFormat.WinFiPacket)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as CaptureFileItem).reader.GetHeader();
			}

			// When the current item carries metadata, its reader's header is reused. Otherwise a
			// new header is assembled from the index list, machine, user and assembly version.
			if (Spectrum.Views.WinFiApp.GetViewState().Current.Has_Meta_Data)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer).reader.GetHeader();
				// Value1 and Value2 are both set to 1, which matches the single model written
				// below.
				header.Value1 = 1;
				header.Value2 = 1;
			}
			else
			{
				// Title joins the first index entry's date and long time with " @ ". Value3 and
				// Value4 hold the first and last entries' Timestamp.Ticks.
				header = new ProfileRecord
				{
					Title = indexList[0].Timestamp.ToShortDateString() + " @ " + indexList[0].Timestamp.ToLongTimeString(),
					Company = Spectrum.Views.WinFiApp.GetViewState().Current.Name,
					Product = Environment.MachineName,
					Model = Environment.UserName,
					Tag = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
					Flag1 = (byte)LicenseActivator.ActivationLevel2(),
					Flag2 = 0,
					Value1 = 1,
					Value2 = 1,
					Value3 = indexList[0].Timestamp.Ticks,
					Value4 = indexList[indexList.Count - 1].Timestamp.Ticks,
				};
			}

			// This first copy of the header is provisional. The same header is serialized again at
			// offset 42 once the data is written.
			byte[] headerBytes = header.ToBytes();
			buffer.AddRange(headerBytes);

			byte[] sectionBytes = writer.GetSectionHeader().ToBytes();
			buffer.AddRange(sectionBytes);

			// BitConverter.GetBytes(0) on an int yields four zero bytes. They take the place of
			// the index table in this first pass.
			buffer.AddRange(BitConverter.GetBytes(0));

			// The prefix is written in one call, so the packet data starts right after it.
			await writer.WriteBytesAsync(buffer.ToArray());
			await writer.WriteEmptyAsync();

			await writer.WriteModelAsync(model, 0);

			// endPosition marks the end of the packet data. The trailer, when written, starts here
			// and is recorded as TrailerOffset.
			long endPosition = writer.GetWriter().BaseStream.Position;
			long headerOffset = 42;
			long position = headerOffset;
			// The stream is rewound to the fixed offset 42 to rewrite the header and the section
			// header in place, after the data.
			writer.GetWriter().BaseStream.Position = position;

			headerBytes = header.ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(headerBytes, 0, headerBytes.Length);

			// sectionOffset is kept so that the section header can be rewritten again after the
			// trailer fields are set.
			long sectionOffset = headerOffset + headerBytes.Length;

			sectionBytes = writer.GetSectionHeader().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);

			// For example, with a 100-byte header and a 40-byte section header, the index table
			// goes at 42 + 100 + 40 = 182.
			long indexOffset = headerOffset + headerBytes.Length + sectionBytes.Length;

			writer.GetWriter().BaseStream.Position = indexOffset;
			byte[] indexBytes = writer.GetIndexTable().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(indexBytes, 0, indexBytes.Length);

			// A trailer is added only when the app's Tracker holds at least one entry.
			if (Spectrum.Views.WinFiApp.Tracker.Entries != null && Spectrum.Views.WinFiApp.Tracker.Entries.Count > 0)
			{
				// Build must run before Length and ToBytes are read, so the trailer's size and
				// contents are current.
				writer.GetTrailer().Build();
				buffer = new System.Collections.Generic.List<byte>();
				buffer.AddRange(writer.BuildHeader(BuildStamps.TertiaryStamp));
				buffer.AddRange(writer.GetTrailer().ToBytes());

				// The trailer goes at the former end of the data, after the stream was moved back
				// for the rewrites.
				writer.GetWriter().BaseStream.Position = endPosition;

				await writer.WriteBytesAsync(buffer.ToArray());

				// TrailerOffset and TrailerLength change only now. That is why the section header
				// is serialized a third time at sectionOffset.
				writer.GetSectionHeader().TrailerOffset = endPosition;
				writer.GetSectionHeader().TrailerLength = writer.GetTrailer().Length;

				writer.GetWriter().BaseStream.Position = sectionOffset;
				sectionBytes = writer.GetSectionHeader().ToBytes();
				await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);
			}

			// ResetState runs only while the writer still reports enabled.
			if (writer.IsEnabled())
				writer.ResetState();

			// When compressing, the result is whatever GzipDirectory returns for the written file
			// and the target. Otherwise it is whether the target path exists.
			if (compress)
			{
				ExportBase.ReportProgress("Compressing WinFi_Export.ufs");
				return FileArchiver.GzipDirectory(fileName, targetPath);
			}
			else
				return File.Exists(targetPath);
		}
		catch (Exception ex)
		{
			// Any exception in the steps above is logged with the caller name and ends in the
			// false return below.
			Spectrum.Views.WinFiApp.LogException(CaptureExporter.ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}

		return false;
	}


	/// <summary>
	/// Writes the models behind a list of grid records, sorted by timestamp. A null or empty record
	/// list returns false before any file is prepared.
	/// </summary>
	public async static Task<bool> SaveRecordsAsync(Syncfusion.Data.RecordsList records, string targetPath)
	{
		try
		{
			if (records == null) return false;
			if (records.Count == 0) return false;

			string fileName = string.Empty;
			string tempPath = string.Empty;
			bool compress = targetPath.ToLower().EndsWith(StringTable.Get(1626851803));
			ExportBase.PreparePaths(ref fileName, ref tempPath, ref targetPath, ref compress);

			// Unlike the other exports, an empty or null index list is not rejected here. It is
			// used only when no existing header is found.
			List<PacketIndexEntry> indexList = Spectrum.Views.WinFiApp.GetViewState().Scan_Index_List;

			PcapWriter writer = new PcapWriter(fileName);
			if (!writer.IsEnabled())
				return false;

			List<WinFi.WiFi_Model> models = new System.Collections.Generic.List<WinFi.WiFi_Model>();
			// Each record's Data is cast directly to WiFi_Model, so a record holding any other
			// type throws and is caught below.
			foreach (RecordEntry entry in records)
			{
				models.Add((WinFi.WiFi_Model)entry.Data);
			}

			List<byte> buffer = new System.Collections.Generic.List<byte>();
			buffer.AddRange(writer.BuildHeader(BuildStamps.SecondaryStamp));

			ProfileRecord header = null;
			string sourceName = "Winfi";
			// A live adapter supplies its own metadata header. A file player supplies the header
			// from the reader that matches its capture format.
			if (Spectrum.Views.WinFiApp.GetViewState().Provider_Type == ProviderKind.WIFILIVE)
			{
				AdapterCapture adapter = Spectrum.Views.WinFiApp.GetViewState().Current as AdapterCapture;
				sourceName = adapter.Adapter_Name;
				if (adapter.Has_Meta_Data)
				{
					header = adapter.WinFiPacket_Meta_Data;
				}
			}
			else
			{
				ScanFilePlayer player = Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer;
				sourceName = player.File_Provider_Type.ToString().ToUpper() + " File";
				if (player.Has_Meta_Data)
				{
					if (player.File_Provider_Type == CaptureFormat.PCAPNG)
					{
						header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.GetHeader();
					}
					else if ((player).File_Provider_Type == CaptureFormat.PCAP)
					{
						header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.GetHeader();
					}
					else if ((player).File_Provider_Type == CaptureFormat.WinFiPacket)
					{
						header = (Spectrum.Views.WinFiApp.GetViewState().Current as CaptureFileItem).reader.GetHeader();
					}
				}
			}

			// A reused header gets Value1 = 1 and Value2 reset to 0. The record count is written
			// into Value2 after the loop.
			if (header != null)
			{
				header.Value1 = 1;
				header.Value2 = 0;
			}
			else if (indexList != null)
			{
				// Built only when no header was found and an index list exists. Timestamps come
				// from the first and last index entries.
				header = new ProfileRecord
				{
					Title = indexList[0].Timestamp.ToShortDateString() + " @ " + indexList[0].Timestamp.ToLongTimeString(),
					Company = Spectrum.Views.WinFiApp.GetViewState().Current.Name,
					Product = Environment.MachineName,
					Model = Environment.UserName,
					Tag = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
					Flag1 = (byte)LicenseActivator.ActivationLevel2(),
					Flag2 = 0,
					Value1 = 1,
					Value2 = 0,
					Value3 = indexList[0].Timestamp.Ticks,
					Value4 = indexList[indexList.Count - 1].Timestamp.Ticks,
				};
			}

			byte[] headerBytes = header.ToBytes();
			buffer.AddRange(headerBytes);

			byte[] sectionBytes = writer.GetSectionHeader().ToBytes();
			buffer.AddRange(sectionBytes);

			// Four zero bytes stand in for the index table until the rewrite below.
			buffer.AddRange(BitConverter.GetBytes(0));

			await writer.WriteBytesAsync(buffer.ToArray());
			await writer.WriteEmptyAsync();

			int count = 0;
			// Enumerable.OrderBy is a stable sort, so models with equal timestamps keep the record
			// order. Progress reports 1-based counts, for example "Exporting Records : 3 of 10".
			foreach (WinFi.WiFi_Model model in System.Linq.Enumerable.OrderBy(models, item => item.Timestamp))
			{
				await writer.WriteModelAsync(model, 0);
				ExportBase.ReportProgress(string.Format("Exporting Records : {0} of {1}", ++count, models.Count));
			}

			// For example, ten records give Value2 = 10 before the header is rewritten at offset
			// 42.
			header.Value2 = count;
			long endPosition = writer.GetWriter().BaseStream.Position;
			long headerOffset = 42;
			long position = headerOffset;
			writer.GetWriter().BaseStream.Position = position;

			headerBytes = header.ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(headerBytes, 0, headerBytes.Length);

			long sectionOffset = headerOffset + headerBytes.Length;

			sectionBytes = writer.GetSectionHeader().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);

			long indexOffset = headerOffset + headerBytes.Length + sectionBytes.Length;

			writer.GetWriter().BaseStream.Position = indexOffset;
			byte[] indexBytes = writer.GetIndexTable().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(indexBytes, 0, indexBytes.Length);


			// The trailer rule matches SaveModelAsync: it is written only when the Tracker has
			// entries, and it is linked through the rewritten section header.
			if (Spectrum.Views.WinFiApp.Tracker.Entries != null && Spectrum.Views.WinFiApp.Tracker.Entries.Count > 0)
			{
				writer.GetTrailer().Build();
				buffer = new System.Collections.Generic.List<byte>();
				buffer.AddRange(writer.BuildHeader(BuildStamps.TertiaryStamp));
				buffer.AddRange(writer.GetTrailer().ToBytes());

				writer.GetWriter().BaseStream.Position = endPosition;


				await writer.WriteBytesAsync(buffer.ToArray());

				writer.GetSectionHeader().TrailerOffset = endPosition;
				writer.GetSectionHeader().TrailerLength = writer.GetTrailer().Length;

				writer.GetWriter().BaseStream.Position = sectionOffset;
				sectionBytes = writer.GetSectionHeader().ToBytes();
				await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);
			}

			if (writer.IsEnabled())
				writer.ResetState();

			if (compress)
			{
				ExportBase.ReportProgress("Compressing WinFi_Export.ufs");
				return FileArchiver.GzipDirectory(fileName, targetPath);
			}
			else
				return File.Exists(targetPath);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(CaptureExporter.ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}

		return false;
	}


	/// <summary>
	/// Picks the export path. useIndexedSave rebuilds packets from the index list. Otherwise the
	/// pages of sourcePath are copied. replaceOriginal is not read here.
	/// </summary>
	public async static Task<bool> SaveFileAsync(string sourcePath, string targetPath, bool useIndexedSave, bool replaceOriginal)
	{
		if (useIndexedSave)
		{
			return await SaveIndexListAsync(targetPath);
		}
		else
		{
			return await SaveSourceFileAsync(sourcePath, targetPath);
		}
	}



	/// <summary>
	/// Rebuilds the capture from ExportBase's index list. Each index entry's timestamp fetches its
	/// beacons, which are written after a table entry recording where they start.
	/// </summary>
	private async static Task<bool> SaveIndexListAsync(string targetPath)
	{
		try
		{
			List<PacketIndexEntry> indexList = ExportBase.GetIndexList();

			if (indexList == null) return false;

			if (indexList.Count == 0) return false;

			string fileName = string.Empty;
			string tempPath = string.Empty;
			bool compress = targetPath.ToLower().EndsWith(StringTable.Get(1626851803));
			ExportBase.PreparePaths(ref fileName, ref tempPath, ref targetPath, ref compress);

			PcapWriter writer = new PcapWriter(fileName);
			if (!writer.IsEnabled())
				return false;

			// Selects where beacons come from: 0 converts BSS blocks, 1 looks up records by date.
			// Any other value leaves an empty collection, which gives a zero-count entry.
			short sourceMode = ExportBase.GetSourceMode();

			List<byte> buffer = new System.Collections.Generic.List<byte>();
			buffer.AddRange(writer.BuildHeader(BuildStamps.SecondaryStamp));

			ScanFilePlayer player = Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer;
			ProfileRecord header = null;
			// The null-conditional operator lets a current item that is not a ScanFilePlayer skip
			// these branches and the metadata check below.
			if (player?.File_Provider_Type == CaptureFormat.PCAPNG)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.GetHeader();
			}
			else if (player?.File_Provider_Type == CaptureFormat.PCAP)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.GetHeader();
			}
			else if (player?.File_Provider_Type == CaptureFormat.WinFiPacket)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as CaptureFileItem).reader.GetHeader();
			}

			if (player != null && player.Has_Meta_Data)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer).reader.GetHeader();
				header.Value1 = 1;
				header.Value2 = 0;
			}
			else
			{
				// Value1 is set to indexList.Count, and Value2 starts at 0 and grows by each
				// entry's beacon count in the loop.
				header = new ProfileRecord
				{
					Title = indexList[0].Timestamp.ToShortDateString() + " @ " + indexList[0].Timestamp.ToLongTimeString(),
					Company = Spectrum.Views.WinFiApp.GetViewState().Current.Name,
					Product = Environment.MachineName,
					Model = Environment.UserName,
					Tag = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
					Flag1 = (byte)LicenseActivator.ActivationLevel2(),
					Flag2 = 0,
					Value1 = indexList.Count,
					Value2 = 0,
					Value3 = indexList[0].Timestamp.Ticks,
					Value4 = indexList[indexList.Count - 1].Timestamp.Ticks,
				};
			}

			byte[] headerBytes = header.ToBytes();
			buffer.AddRange(headerBytes);

			byte[] sectionBytes = writer.GetSectionHeader().ToBytes();
			buffer.AddRange(sectionBytes);

			// EntryCount is set before Length is read, so the zero-filled placeholder is sized for
			// every index entry.
			writer.GetIndexTable().EntryCount = indexList.Count;
			byte[] indexBytes = new byte[writer.GetIndexTable().Length];
			buffer.AddRange(indexBytes);

			await writer.WriteBytesAsync(buffer.ToArray());
			await writer.WriteEmptyAsync();

			int index = 0;
			foreach (PacketIndexEntry entry in indexList)
			{
				// The progress counter is shown before it is advanced, so the first message reads
				// "0 of N".
				ExportBase.ReportProgress(string.Format("Exporting Buffer : {0} of {1}", index, indexList.Count));

				ObservableCollection<BeaconInfo> beacons = new ObservableCollection<BeaconInfo>();
				if (sourceMode == 0)
				{
					BssBlock[] blocks = ExportBase.GetBssBlocks(entry.Timestamp);
					beacons = ExportBase.ToBeacons(blocks);
				}
				else if (sourceMode == 1)
				{
					beacons = RecordLookup.FindRecordForDate(entry.Timestamp);
				}

				// A null result skips the entry without adding a table entry or advancing index.
				if (beacons == null)
					continue;

				header.Value2 += beacons.Count;
				// Offset is the stream position before this entry's beacons are written.
				// PacketCount is narrowed to short. For example, entries with 5, 0 and 2 beacons
				// add up to Value2 = 7.
				writer.GetIndexTable().Entries.Add(new PacketIndexEntry { Index = index, Timestamp = entry.Timestamp, PacketCount = (short)beacons.Count, Offset = writer.GetWriter().BaseStream.Position });

				foreach (BeaconInfo beacon in beacons)
				{
					// Each beacon is tagged with the running index, which is also that table
					// entry's Index.
					await writer.WriteBeaconAsync(beacon, index);
				}

				index++;
			}

			long endPosition = writer.GetWriter().BaseStream.Position;
			long headerOffset = 42;
			long position = headerOffset;
			writer.GetWriter().BaseStream.Position = position;

			headerBytes = header.ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(headerBytes, 0, headerBytes.Length);

			long sectionOffset = headerOffset + headerBytes.Length;

			sectionBytes = writer.GetSectionHeader().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);

			long indexOffset = headerOffset + headerBytes.Length + sectionBytes.Length;

			// The placeholder region reserved earlier is overwritten with the filled index table.
			writer.GetWriter().BaseStream.Position = indexOffset;
			indexBytes = writer.GetIndexTable().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(indexBytes, 0, indexBytes.Length);


			if (Spectrum.Views.WinFiApp.Tracker.Entries != null && Spectrum.Views.WinFiApp.Tracker.Entries.Count > 0)
			{
				writer.GetTrailer().Build();
				buffer = new System.Collections.Generic.List<byte>();
				buffer.AddRange(writer.BuildHeader(BuildStamps.TertiaryStamp));
				buffer.AddRange(writer.GetTrailer().ToBytes());

				writer.GetWriter().BaseStream.Position = endPosition;

				await writer.WriteBytesAsync(buffer.ToArray());

				writer.GetSectionHeader().TrailerOffset = endPosition;
				writer.GetSectionHeader().TrailerLength = writer.GetTrailer().Length;

				writer.GetWriter().BaseStream.Position = sectionOffset;
				sectionBytes = writer.GetSectionHeader().ToBytes();
				await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);
			}

			if (writer.IsEnabled())
				writer.ResetState();

			if (compress)
			{
				ExportBase.ReportProgress("Compressing WinFi_Export.ufs");
				return FileArchiver.GzipDirectory(fileName, targetPath);
			}
			else
				return File.Exists(targetPath);


		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(CaptureExporter.ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}

		return false;
	}


	/// <summary>
	/// Copies a capture file page by page. A CaptureSource is opened on sourcePath, and each index
	/// list entry is paired with the source page at the running index.
	/// </summary>
	private async static Task<bool> SaveSourceFileAsync(string sourcePath, string targetPath)
	{
		try
		{
			CaptureSource source = new CaptureSource(sourcePath, true);

			source.Open();

			// If the lower-cased target ends with any of three StringTable strings, the source is
			// stopped before export. Start is called only after a completed write, so early
			// returns and exceptions skip it.
			if (targetPath.ToLower().EndsWith(StringTable.Get(1626851640)))
				source.Stop();
			else if (targetPath.ToLower().EndsWith(StringTable.Get(1626851636)) || targetPath.ToLower().EndsWith(StringTable.Get(1626851586)))
				source.Stop();

			string fileName = string.Empty;
			string tempPath = string.Empty;
			bool compress = targetPath.ToLower().EndsWith(StringTable.Get(1626851803));
			ExportBase.PreparePaths(ref fileName, ref tempPath, ref targetPath, ref compress);

			List<PacketIndexEntry> indexList = Spectrum.Views.WinFiApp.GetViewState().Scan_Index_List;

			if (indexList == null) return false;

			if (indexList.Count == 0) return false;

			PcapWriter writer = new PcapWriter(fileName);
			if (!writer.IsEnabled())
				return false;

			List<byte> buffer = new System.Collections.Generic.List<byte>();
			buffer.AddRange(writer.BuildHeader(BuildStamps.SecondaryStamp));


			ProfileRecord header = null;

			// The current item is dereferenced without a null check, so a current item that is not
			// a ScanFilePlayer throws and is caught below.
			ScanFilePlayer player = Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer;

			if (player.File_Provider_Type == CaptureFormat.PCAPNG)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapngFileViewModel).reader.GetHeader();
			}
			else if ((player).File_Provider_Type == CaptureFormat.PCAP)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as PcapAdapterCapture).reader.GetHeader();
			}
			else if ((player).File_Provider_Type == CaptureFormat.WinFiPacket)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as CaptureFileItem).reader.GetHeader();
			}

			if (Spectrum.Views.WinFiApp.GetViewState().Current.Has_Meta_Data)
			{
				header = (Spectrum.Views.WinFiApp.GetViewState().Current as ScanFilePlayer).reader.GetHeader();
				header.Value1 = 1;
				header.Value2 = 0;
			}
			else
			{
				header = new ProfileRecord
				{
					Title = indexList[0].Timestamp.ToShortDateString() + " @ " +
							  indexList[0].Timestamp.ToLongTimeString(),
					Company = Spectrum.Views.WinFiApp.GetViewState().Current.Name,
					Product = Environment.MachineName,
					Model = Environment.UserName,
					Tag = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
					Flag1 = (byte)LicenseActivator.ActivationLevel2(),
					Flag2 = 0,
					Value1 = indexList.Count,
					Value2 = 0,
					Value3 = indexList[0].Timestamp.Ticks,
					Value4 = indexList[indexList.Count - 1].Timestamp.Ticks,
				};
			}

			byte[] headerBytes = header.ToBytes();
			buffer.AddRange(headerBytes);

			byte[] sectionBytes = writer.GetSectionHeader().ToBytes();
			buffer.AddRange(sectionBytes);

			// The index placeholder is sized from the full index list before any page is read.
			writer.GetIndexTable().EntryCount = indexList.Count;
			byte[] indexBytes = new byte[writer.GetIndexTable().Length];
			buffer.AddRange(indexBytes);

			await writer.WriteBytesAsync(buffer.ToArray());
			await writer.WriteEmptyAsync();

			// indexEntry is rebuilt on each pass. It is added to the table only after its beacons
			// are written, keeping the Offset captured beforehand.
			PacketIndexEntry indexEntry = null;
			int index = 0;
			foreach (PacketIndexEntry entry in indexList)
			{
				// The total shown comes from the source's packet count, not from the index list's
				// length.
				ExportBase.ReportProgress(string.Format("Exporting Buffer : {0} of {1}", index, source.GetPacketCount()));

				indexEntry = new PacketIndexEntry
				{
					Index = index,
					Timestamp = entry.Timestamp,
					PacketCount = 0,
					Offset = writer.GetWriter().BaseStream.Position,
				};

				// Pages are fetched by the running index, which advances only after a non-null
				// page.
				ObservableCollection<BeaconInfo> beacons = source.GetPage(index);
				if (beacons == null)
					continue;
				indexEntry.PacketCount = (short)beacons.Count;
				// Each page's beacon count, after the short cast, is added to the header's Value2.
				header.Value2 += indexEntry.PacketCount;

				foreach (BeaconInfo beacon in beacons)
				{
					await writer.WriteBeaconAsync(beacon, index);
				}

				index++;

				writer.GetIndexTable().Entries.Add(indexEntry);
			}

			long endPosition = writer.GetWriter().BaseStream.Position;
			long headerOffset = 42;
			long position = headerOffset;
			writer.GetWriter().BaseStream.Position = position;

			headerBytes = header.ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(headerBytes, 0, headerBytes.Length);

			long sectionOffset = headerOffset + headerBytes.Length;

			sectionBytes = writer.GetSectionHeader().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);

			long indexOffset = headerOffset + headerBytes.Length + sectionBytes.Length;
			writer.GetWriter().BaseStream.Position = indexOffset;

			indexBytes = writer.GetIndexTable().ToBytes();
			await writer.GetWriter().BaseStream.WriteAsync(indexBytes, 0, indexBytes.Length);

			// The trailer here depends on the source reporting ready, not on the Tracker's
			// entries.
			if (source.IsReady())
			{
				writer.GetTrailer().Build();
				buffer = new System.Collections.Generic.List<byte>();
				buffer.AddRange(writer.BuildHeader(BuildStamps.TertiaryStamp));
				buffer.AddRange(writer.GetTrailer().ToBytes());

				writer.GetWriter().BaseStream.Position = endPosition;

				await writer.WriteBytesAsync(buffer.ToArray());

				writer.GetSectionHeader().TrailerOffset = endPosition;
				writer.GetSectionHeader().TrailerLength = writer.GetTrailer().Length;

				writer.GetWriter().BaseStream.Position = sectionOffset;
				sectionBytes = writer.GetSectionHeader().ToBytes();
				await writer.GetWriter().BaseStream.WriteAsync(sectionBytes, 0, sectionBytes.Length);
			}

			if (writer.IsEnabled())
				writer.ResetState();

			// Restarts the source that may have been stopped above, before the result is computed.
			source.Start();

			if (compress)
			{
				ExportBase.ReportProgress("Compressing WinFi_Export.ufs");
				return FileArchiver.GzipDirectory(fileName, targetPath);
			}
			else
				return File.Exists(targetPath);
		}
		catch (Exception ex)
		{
			Spectrum.Views.WinFiApp.LogException(CaptureExporter.ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
		}

		return false;
	}
}
