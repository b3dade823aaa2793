/*
 * Copies WlanBssEntry structs and BssBlock arrays to and from raw bytes through a temporary
 * unmanaged buffer sized by Marshal.SizeOf, following the types' marshalling layout. Each method
 * allocates, copies and frees that buffer within the one call.
 */
using System;

public sealed class WlanBssEntryMarshaler{
	public WlanBssEntryMarshaler(){
	}

	public static byte[] StructToBytes(WinFi.WLAN.WlanBssEntry entry){
		int size=System.Runtime.InteropServices.Marshal.SizeOf<WinFi.WLAN.WlanBssEntry>(entry);
		byte[] bytes=new byte[size];
		System.IntPtr buffer=System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		// The buffer is filled with the marshalled struct, then copied byte for byte into the
		// managed array, which holds exactly SizeOf bytes.
		System.Runtime.InteropServices.Marshal.StructureToPtr<WinFi.WLAN.WlanBssEntry>(entry,buffer,true);
		System.Runtime.InteropServices.Marshal.Copy(buffer,bytes,0,size);
		System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
		return bytes;
	}

	public static WinFi.WLAN.WlanBssEntry BytesToStruct(byte[] bytes){
		WinFi.WLAN.WlanBssEntry entry=default(WinFi.WLAN.WlanBssEntry);
		int size=System.Runtime.InteropServices.Marshal.SizeOf<WinFi.WLAN.WlanBssEntry>(entry);
		System.IntPtr buffer=System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		// Only the first SizeOf bytes are read; the rest of a longer array is ignored.
		System.Runtime.InteropServices.Marshal.Copy(bytes,0,buffer,size);
		entry=(WinFi.WLAN.WlanBssEntry)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer,entry.GetType());
		System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
		return entry;
	}

	public static byte[] StructArrayToBytes(BssBlock[] blocks){
		int size=System.Runtime.InteropServices.Marshal.SizeOf<BssBlock[]>(blocks);
		byte[] bytes=new byte[size];
		System.IntPtr buffer=System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		System.Runtime.InteropServices.Marshal.StructureToPtr<BssBlock[]>(blocks,buffer,true);
		System.Runtime.InteropServices.Marshal.Copy(buffer,bytes,0,size);
		System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
		return bytes;
	}

	public static BssBlock[] BytesToStructArray(byte[] bytes){
		BssBlock block=new BssBlock();
		int blockSize=System.Runtime.InteropServices.Marshal.SizeOf<BssBlock>(block);
		// The element count is the byte length divided by one block's size, rounded down: 100
		// bytes of 24-byte blocks make 4.
		BssBlock[] blocks=new BssBlock[bytes.Length/blockSize];
		int size=System.Runtime.InteropServices.Marshal.SizeOf<BssBlock[]>(blocks);
		System.IntPtr buffer=System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		System.Runtime.InteropServices.Marshal.Copy(bytes,0,buffer,size);
		blocks=(BssBlock[])System.Runtime.InteropServices.Marshal.PtrToStructure(buffer,blocks.GetType());
		System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
		return blocks;
	}
}
