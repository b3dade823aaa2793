/*
 * Splits a raw buffer of number-length-data records into InformationElement structs, each with its
 * own copied data array. ParseElements steps past each stored element using the length of the last
 * one it added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public static class InformationElements
{
	public struct InformationElement
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort number;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort length;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte[] data;

		public ushort ItsNumber
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
			}
		}

		public ushort ItsLength
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		public byte[] ItsData
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}
	}

	public static IEnumerable<InformationElement> ParseElements(byte[] buffer)
	{
		List<InformationElement> list = new List<InformationElement>();
		try
		{
			// Each step adds two header bytes plus the last stored length. For example, buffer {0,
			// 2, a, b, 3, 1, c} yields elements 0 and 3, with index going 0, 4, 7.
			for (int index = 0; index < buffer.Length; index += informationElementLength(list) + 2)
			{
				InformationElement informationElement = default(InformationElement);
				informationElement.ItsNumber = buffer[index];
				informationElement.ItsLength = buffer[index + 1];
				informationElement.ItsData = new byte[informationElement.ItsLength];
				if (buffer.Length - index + 2 > informationElement.ItsLength)
				{
					Array.Copy(buffer, index + 2, informationElement.ItsData, 0, informationElement.ItsLength);
					list.Add(informationElement);
					continue;
				}
				return list;
			}
		}
		catch
		{
		}
		// Reached when the loop ends or after any exception, such as a null buffer or a read past
		// the end; the exception is swallowed and the elements parsed so far are returned.
		return list;
	}

	private static int informationElementLength(List<InformationElement> list)
	{
		return list[list.Count - 1].ItsLength;
	}
}
