/*
 * Declares Win32 entry points in ole32.dll for creating and opening OLE structured-storage
 * (compound file) documents, either by file name or over an ILockBytes byte source, with each
 * result handed back as an IStorage or a COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    class API
    {
        [DllImport("ole32.dll")]
        public static extern uint StgCreateStorageEx(
            [MarshalAs(UnmanagedType.LPWStr), In()] String pwcsName,
            STGM grfMode,
            STGFMT stgfmt,
            uint grfAttrs,
            [In()] IntPtr pStgOptions,
            [In()] IntPtr reserved2,
            [In()] ref Guid riid,
            [MarshalAs(UnmanagedType.IUnknown)] out object ppObjectOpen);

        /// <summary>
        /// With PreserveSig false, a failing HRESULT is thrown as an exception and the returned
        /// IStorage is the call's out parameter, so callers check no status code.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern IStorage StgOpenStorageOnILockBytes(ILockBytes iLockBytes, IStorage pStgPriority, Int32 grfMode, Int32 sndExcluded,
     Int32 reserved);

        [DllImport("ole32.dll")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int StgOpenStorageEx(
            [MarshalAs(UnmanagedType.LPWStr), In()] String pwcsName,
            Int32 grfMode,
            Int32 stgfmt,
            Int32 grfAttrs,
            IntPtr pStgOptions,
            IntPtr reserved2,
            ref Guid riid,
            out IStorage ppObjectOpen);

        /// <summary>
        /// This overload returns the raw HRESULT for the caller to test, with the storage in the
        /// out parameter.
        /// </summary>
        [DllImport("ole32.dll", SetLastError = true)]
        public static extern int StgOpenStorage([MarshalAs(UnmanagedType.LPWStr)] string wcsName, IntPtr stgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, out IStorage storage);

        /// <summary>
        /// Same call as the overload above, but failures surface as exceptions and the storage is
        /// the return value.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern IStorage StgOpenStorage([MarshalAs(UnmanagedType.LPWStr)] string wcsName, IntPtr stgPriority, STGM grfMode, IntPtr snbExclude, uint reserved);
    }
}
