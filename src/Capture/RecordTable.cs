using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
///     Object holds a table of packet index entries for binary file storage
/// </summary>
public sealed class RecordTable
{
    /// <summary>
    ///     Number of entries in the table
    /// </summary>
    public int recordCount;

    /// <summary>
    ///     List of packet index entries
    /// </summary>
    public List<PacketIndexEntry> records;

    public List<PacketIndexEntry> Entries { get => records; set => records = value; }
    public int EntryCount { get => recordCount; set => recordCount = value; }
    public int Count { get => recordCount; set => recordCount = value; }
    public int TotalCount { get => recordCount; set => recordCount = value; }
    public int Rate { get => recordCount; set => recordCount = value; }
    public byte[] Get_Bytes() => ToBytes();

    /// <summary>
    ///     RecordTable constructor
    /// </summary>
    public RecordTable()
    {
    }

    /// <summary>
    ///     Creates a RecordTable from binary bytes
    /// </summary>
    /// <param name="data">Binary bytes array</param>
    public RecordTable(byte[] data)
    {
        try
        {
            records = new List<PacketIndexEntry>();
            recordCount = BitConverter.ToInt32(data, 0);
            var offset = 4;
            for (var index = 1; index <= recordCount; index++)
            {
                records.Add(new PacketIndexEntry
                {
                    Index = BitConverter.ToInt32(data, offset),
                    Timestamp = new DateTime(BitConverter.ToInt64(data, 4 + offset)),
                    PacketCount = BitConverter.ToInt16(data, 12 + offset),
                    Offset = BitConverter.ToInt64(data, 14 + offset)
                });
                offset += 22;
            }
        }
        catch { }
    }

    /// <summary>
    ///     Provides a computed byte count for serialization
    /// </summary>
    public int Length
    {
        get => 4 + recordCount * 22;
    }

    /// <summary>
    ///     Serializes this RecordTable for binary file storage
    /// </summary>
    /// <returns>Binary bytes array</returns>
    public byte[] ToBytes()
    {
        try
        {
            var bytes = new List<byte>();
            bytes.AddRange(BitConverter.GetBytes(recordCount));
            foreach (var entry in records)
            {
                bytes.AddRange(BitConverter.GetBytes(entry.Index));
                bytes.AddRange(BitConverter.GetBytes(entry.Timestamp.Ticks));
                bytes.AddRange(BitConverter.GetBytes(entry.PacketCount));
                bytes.AddRange(BitConverter.GetBytes(entry.Offset));
            }

            var binary = new byte[bytes.Count];
            bytes.CopyTo(0, binary, 0, bytes.Count);
            return binary;
        }
        catch { }

        return null;
    }

    /// <summary>
    ///     Deserializes binary data into this RecordTable
    /// </summary>
    /// <param name="reader">Binary reader to avoid File lock collision</param>
    public void ReadFrom(BinaryReader reader)
    {
        try
        {
            recordCount = reader.ReadInt32();
            for (var index = 1; index <= recordCount; index++)
            {
                records.Add(new PacketIndexEntry
                {
                    Index = reader.ReadInt32(),
                    Timestamp = new DateTime(reader.ReadInt64()),
                    PacketCount = reader.ReadInt16(),
                    Offset = reader.ReadInt64()
                });
            }
        }
        catch { }
    }
}
