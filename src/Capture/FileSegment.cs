using System.Diagnostics;

public sealed class FileSegment
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _startOffset;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _lengthOfPackets;

    public FileSegment() { }

    public long GetStartOffset() { return _startOffset; }
    public long GetOffset() { return _startOffset; }
    public void SetStartOffset(long value) { _startOffset = value; }

    public int Length {
        get { return _lengthOfPackets; }
        set { _lengthOfPackets = value; } }

}
