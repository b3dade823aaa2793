using System.Collections.ObjectModel;

public class ReportLoader : PacketLoader
{
    public ObservableCollection<BeaconInfo> LoadEntries(int index)
    {
        ObservableCollection<BeaconInfo> beacons = new ObservableCollection<BeaconInfo>();
        try
        {
            if (this.GetTableOfContents() == null)
            {
                return new ObservableCollection<BeaconInfo>();
            }
            this.GetReader().BaseStream.Position = this.GetTableOfContents()[index].GetOffset();
            byte[] data = this.GetReader().ReadBytes(this.GetTableOfContents()[index].Length);
            beacons = FrameParser.ParseBeaconFrames(data, this.GetFormatVersion());
            this.AppendLog(string.Empty);
            if (beacons != null)
            {
                foreach (BeaconInfo beacon in beacons)
                {
                    this.AppendLog(this.GetLogPrefix() + beacon.GetIdHash().ToString() + StringTable.Get(1626851351));
                }
            }
        }
        catch
        {
        }
        return beacons;
    }
}
