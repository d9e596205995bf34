using System;
using System.Runtime.InteropServices;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// Event sink that IFileOpenDialog.Advise attaches. The methods return HRESULTs so that a sink
    /// can refuse a file (OnFileOk) or leave a notification unhandled (E_NOTIMPL). Method order
    /// follows the native vtable.
    /// </summary>
    [ComImport, Guid("973510db-7d7f-452b-8975-74a85828d354"),
            InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IFileDialogEvents
    {
        [PreserveSig]
        int OnFileOk([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd);
        [PreserveSig]
        int OnFolderChanging([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd,
            [In, MarshalAs(UnmanagedType.Interface)] IShellItem psiFolder);
        void OnFolderChange([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd);
        void OnSelectionChange([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd);
        void OnShareViolation([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd,
            [In, MarshalAs(UnmanagedType.Interface)] IShellItem psi, out int pResponse);
        void OnTypeChange([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd);
        void OnOverwrite([In, MarshalAs(UnmanagedType.Interface)] IFileOpenDialog pfd,
            [In, MarshalAs(UnmanagedType.Interface)] IShellItem psi, out int pResponse);
    }
}
