/*
 * A byte queue in which every member locks the underlying list, so each append, read-and-remove or
 * peek runs as one step against other threads using the same buffer.
 */
using System;
using System.Collections.Generic;

public sealed class ByteBuffer
{
    List<byte> _sequence = new List<byte>();

    public int Count
    {
        get 
        {
            lock (_sequence)
            {
                return _sequence.Count; 
            }
        }
    }

    public void Clear()
    {
        lock (_sequence)
        {
            _sequence.Clear();
        }
    }

    public void Append(byte[] output)
    {
        lock (_sequence)
        {
            _sequence.AddRange(output);
        }
    }

    /// <summary>
    /// Returns null and leaves the buffer unchanged when fewer than index bytes are stored. With
    /// five bytes stored, Dequeue(3) returns the first three and leaves two, while Dequeue(6)
    /// returns null.
    /// </summary>
    public byte[] Dequeue(int index)
    {
        lock (_sequence)
        {
            if (_sequence.Count < index)
                return null;

            byte[] result = new byte[index];
            _sequence.CopyTo(0, result, 0, index);

            _sequence.RemoveRange(0, index);
            return result;
        }
    }

    /// <summary>
    /// Returns -1 when out of range, a value no stored byte (0 to 255) can equal.
    /// </summary>
    public int ByteAt(int index)
    {
            lock (_sequence)
            {
                if (index < 0 || index >= _sequence.Count)
                    return -1;

                return _sequence[index];
            }

    }

    /// <summary>
    /// Works like Dequeue but leaves the bytes in place.
    /// </summary>
    public byte[] Peek(int index)
    {
        lock (_sequence)
        {
            if (_sequence.Count < index)
                return null;

            byte[] result = new byte[index];
            _sequence.CopyTo(0, result, 0, index);

            return result;
        }
    }
}
