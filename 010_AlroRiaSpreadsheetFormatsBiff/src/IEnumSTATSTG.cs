/*
 * Declares the ole32 element enumerator so the streams and substorages of a storage can be listed
 * one STATSTG at a time.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The ole32 enumerator of the elements of a storage.
	/// </summary>
	[ComImport, Guid("0000000D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IEnumSTATSTG
	{
		/// <summary>
		/// PreserveSig returns the HRESULT itself, so a caller can tell S_FALSE, the end of the
		/// list, from S_OK.
		/// </summary>
		[PreserveSig]
		int Next(uint celt, out STATSTG rgelt, out uint pceltFetched);
		[PreserveSig]
		int Skip(uint celt);
		void Reset();
		IEnumSTATSTG Clone();
	}
}
