/*
 * Declares IStorage so the code can create, open and list the streams and substorages of a
 * compound file. A reordered or removed method would shift every later vtable slot and call the
 * wrong function.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The ole32 IStorage interface of a compound file, methods in vtable order.
	/// </summary>
	[ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IStorage
	{
		/// <summary>
		/// grfMode takes STGM access and sharing flags; the reserved arguments must be 0.
		/// </summary>
		IStream CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2);
		IStream OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, int grfMode, int reserved2);
		IStorage CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2);
		IStorage OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr pstgPriority, int grfMode, IntPtr snbExclude, int reserved);
		void CopyTo(int ciidExclude, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);
		void MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, int grfFlags);
		/// <summary>
		/// Flag 0 is STGC_DEFAULT; in transacted mode nothing reaches the parent storage until
		/// Commit.
		/// </summary>
		void Commit(int grfCommitFlags);
		void Revert();
		/// <summary>
		/// The enumerator comes back as a plain object, to be cast to IEnumSTATSTG; reserved1 and
		/// reserved3 must be 0 and reserved2 IntPtr.Zero.
		/// </summary>
		void EnumElements(int reserved1, IntPtr reserved2, int reserved3, [MarshalAs(UnmanagedType.Interface)] out object ppenum);
		void DestroyElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);
		void RenameElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsOldName, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName);
		void SetElementTimes([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, ref FILETIME pctime, ref FILETIME patime, ref FILETIME pmtime);
		void SetClass(ref Guid clsid);
		void SetStateBits(int grfStateBits, int grfMask);
		/// <summary>
		/// grfStatFlag 1 leaves the name out of the result.
		/// </summary>
		void Stat(out STATSTG pstatstg, int grfStatFlag);
	}
}
