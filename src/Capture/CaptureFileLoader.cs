/*
 * Indexes a pcap-style capture file without holding its packets: LoadCaptureFile checks the global
 * header, steps through every record header to the end of the stream, and cuts the file into byte
 * ranges (Segments), adding one timestamped entry per range to Records.records. The Options value
 * in the last-file settings picks where ranges are cut: by record count, on a channel change, or
 * after a time interval. When the first range closes, LoadEntries(0) fills the first page for
 * ReportFirstPage. The reader opened here stays open until CloseFile.
 */
using System;

public sealed class CaptureFileLoader: ReportLoader{
	public CaptureFileLoader(string path){
		this.Path=path;
	}

	private static string moduleName=StringTable.aca(1626853225);
	/// <summary>
	/// Reports whether Open succeeds; any exception is logged and treated as false.
	/// </summary>
	public override bool CanLoad(){
		try{
			return this.Open();
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(CaptureFileLoader.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return false;
	}

	public override void CloseFile(){
		try{
			this.Reader_Close();
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(CaptureFileLoader.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}
	}

	public override void LoadCaptureFile(){
		bool entriesLoaded=false;
		long recordCount=0L;
		long previousRecordCount=0L;
		try{
			this.Records.records=new System.Collections.Generic.List<PacketIndexEntry>();
			this.Stream=new System.IO.FileStream(this.Path,System.IO.FileMode.Open,System.IO.FileAccess.Read);
			this.Reader=new System.IO.BinaryReader(this.Stream);
			byte[] headerBytes=this.Reader.ReadBytes(CaptureLimits.GlobalHeaderLength);
			this.SetGlobalHeader(new PcapGlobalHeader(headerBytes));
			// A wrong magic number, or a link type other than 105 or 127, leaves the index empty.
			bool isKnownFormat=this.GetGlobalHeader().MagicNumber==CaptureLimits.PcapMagicNumber;
			if(isKnownFormat){
				this.InterfaceIndex=this.GetGlobalHeader().Network;
				bool isWirelessLink=this.GetGlobalHeader().Network==105||this.GetGlobalHeader().Network==127;
				if(isWirelessLink){
					short radiotapLength=0;
					int lastChannel=0;
					DateTime intervalStart=Spectrum.Views.WinFiApp.UnixEpoch;
					int interval=Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Interval;
					long segmentStart=0L;
					int segmentLength=0;
					int seconds=0;
					int fraction=0;
					int recordLength=0;
					int segmentIndex=0;
					int lastSegmentIndex=0;
					int recordsInSegment=0;
					// Record 40 raises segmentIndex to 1 and opens the next range, so closed
					// ranges hold 39 records: 1 to 39, then 40 to 78.
					int recordsPerSegment=40;
					DateTime time;
					DateTime segmentTime=intervalStart;
					while(true){
						bool hasMore=this.Reader.BaseStream.Position<this.Reader.BaseStream.Length;
						if(!hasMore){
							break;
						}

						previousRecordCount=recordCount;
						recordCount+=1L;
						long recordStart=this.Reader.BaseStream.Position;
						// True for the very first record only, since segmentStart is later moved
						// to each new range start and never set back to 0.
						bool isFirstInSegment=segmentStart==0L;
						if(isFirstInSegment){
							segmentStart=recordStart;
						}

						seconds=this.Reader.ReadInt32();
						fraction=this.Reader.ReadInt32();
						recordLength=this.Reader.ReadInt32();
						this.Reader.ReadInt32();
						bool isRawWireless=this.GetGlobalHeader().Network==105;
						if(isRawWireless){
							this.Reader.BaseStream.Position+=4L;
						}

						segmentLength+=recordLength;
						time=Spectrum.Views.WinFiApp.UnixEpoch;
						time=time.AddSeconds(seconds);
						// Ticks are 100 ns, so fraction counts microseconds: a fraction of 250000
						// adds 0.25 s.
						DateTime recordTime=time.AddTicks(fraction*10L);
						if(isFirstInSegment){
							segmentTime=recordTime;
						}

						bool isRadiotap=this.GetGlobalHeader().Network==127;
						if(isRadiotap){
							// Lands just past the leading header: +2, then +2 for the length read,
							// then +length-4.
							this.Reader.BaseStream.Position+=2L;
							radiotapLength=this.Reader.ReadInt16();
							this.Reader.BaseStream.Position+=radiotapLength-4;
						}

						bool splitByCount=Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options==StringTable.aca(1626851504);
						if(splitByCount){
							recordsInSegment++;
							bool segmentFull=recordsInSegment==recordsPerSegment;
							if(segmentFull){
								segmentIndex++;
								recordsInSegment=0;
							}
						}

						bool splitByChannel=Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options==StringTable.aca(1626851459);
						if(splitByChannel){
							// Peeks at the Int16 22 bytes ahead, then rewinds 24 (22 plus the 2
							// read), so the position is unchanged.
							this.Reader.BaseStream.Position+=22L;
							short channel=this.Reader.ReadInt16();
							this.Reader.BaseStream.Position-=24L;
							bool channelChanged=channel!=lastChannel;
							if(channelChanged){
								segmentIndex++;
								lastChannel=channel;
							}
						}

						bool splitByInterval=Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options==StringTable.aca(1626851472);
						if(splitByInterval){
							bool isFirstRecord=recordCount==1L;
							if(isFirstRecord){
								intervalStart=recordTime;
							}

							// With interval 60 and records at 0, 30 and 61 s, the 61 s record
							// opens a range and becomes the new reference time.
							bool intervalElapsed=recordTime.Subtract(intervalStart).TotalSeconds>=interval;
							if(intervalElapsed){
								segmentIndex++;
								intervalStart=recordTime;
							}
						}

						bool segmentChanged=segmentIndex!=lastSegmentIndex;
						if(segmentChanged){
							// The closed range ends just before the current record, which opens
							// the next one; its entry keeps the closed range's start time.
							this.Records.records.Add(new PacketIndexEntry{Timestamp=segmentTime.ToLocalTime()});
							System.Collections.Generic.List<FileSegment> segments=this.Segments;
							FileSegment segment=new FileSegment();
							segment.SetStartOffset(segmentStart);
							segment.Length=(int)(recordStart-segmentStart);
							segments.Add(segment);
							lastSegmentIndex=segmentIndex;
							segmentLength=recordLength;
							segmentStart=recordStart;
							segmentTime=recordTime;
						}

						bool loadFirstEntries=!entriesLoaded&&segmentIndex==1;
						if(loadFirstEntries){
							entriesLoaded=true;
							// Saved and restored so the scan resumes here even if LoadEntries
							// moves the shared stream.
							long position=this.Reader.BaseStream.Position;
							this.ReportFirstPage(this.LoadEntries(0));
							this.Reader.BaseStream.Position=position;
						}

						this.Reader.BaseStream.Position+=recordLength-radiotapLength;
					}

					bool hasRecords=recordCount>0;
					if(hasRecords){
						System.Collections.Generic.List<PacketIndexEntry> entries=this.Records.records;
						PacketIndexEntry entry=new PacketIndexEntry();
						entry.Timestamp=segmentTime.ToLocalTime();
						entries.Add(entry);
						System.Collections.Generic.List<FileSegment> segments=this.Segments;
						FileSegment segment=new FileSegment();
						segment.SetStartOffset(segmentStart);
						segment.Length=(int)(this.Reader.BaseStream.Length-segmentStart);
						segments.Add(segment);
					}
				}
			}
		} catch{
		}

		// Reports a first page when no range ever closed, as in a single-range file, or when an
		// exception stopped the scan before that.
		bool loadRemaining=!entriesLoaded&&recordCount>0L;
		if(loadRemaining){
			this.ReportFirstPage(this.LoadEntries(0));
		}

		// Trails recordCount by one: five records give 4.
		this.LastPacketIndex=previousRecordCount;
	}
}
