/*
 * Declares ILockBytes for COM interop; the methods keep their vtable order, since COM calls them
 * by slot.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The ole32 ILockBytes interface, a byte array that a storage can be opened on.
	/// </summary>
	[ComImport, Guid("0000000A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface ILockBytes
	{
		/// <summary>
		/// SizeParamIndex 2 makes cb the length of the marshalled array; Out copies the bytes back
		/// into pv, and pcbRead tells how many of them are valid.
		/// </summary>
		void ReadAt(long ulOffset, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pv, int cb, out int pcbRead);
		void WriteAt(long ulOffset, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pv, int cb, out int pcbWritten);
		void Flush();
		void SetSize(long cb);
		void LockRegion(long libOffset, long cb, int dwLockType);
		void UnlockRegion(long libOffset, long cb, int dwLockType);
		void Stat(out STATSTG pstatstg, int grfStatFlag);
	}
}
