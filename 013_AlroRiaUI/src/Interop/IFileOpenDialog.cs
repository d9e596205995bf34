/*
 * Declares the Windows shell IFileOpenDialog COM interface so managed code can drive the common
 * file-open dialog. The CoClass attribute lets code write new IFileOpenDialog(), which creates a
 * FileOpenDialogImp instance behind the interface. Callers set options, filters, folder and title,
 * call Show, and then read the chosen item or items through the IShellItem and IShellItemArray
 * results.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// Calls on this IUnknown-based interface go by vtable slot, so the inherited IModalWindow and
    /// IFileDialog members are repeated here in their native order; moving, adding or dropping a
    /// method shifts every later slot and calls the wrong native function.
    /// </summary>
    [ComImport, Guid("d57c7288-d4ad-4768-be02-9d969532d960"),
            InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
            CoClass(typeof(FileOpenDialogImp))]
    interface IFileOpenDialog 
    {
        /// <summary>
        /// PreserveSig makes Show return the raw HRESULT instead of throwing, so the caller must
        /// treat any nonzero value, including a cancelled dialog, as "no selection".
        /// </summary>
        [PreserveSig]
        int Show([In] IntPtr parent);
        void SetFileTypes([In] int cFileTypes, [In, MarshalAs(UnmanagedType.LPArray)]
			        string[] rgFilterSpec);
        void SetFileTypeIndex([In] int iFileType);
        void GetFileTypeIndex(out int piFileType);
        /// <summary>
        /// The cookie returned here is the value Unadvise needs later to detach the same event
        /// sink.
        /// </summary>
        void Advise([In, MarshalAs(UnmanagedType.Interface)]
			        IFileDialogEvents pfde, out uint pdwCookie);
		    void Unadvise([In] uint dwCookie);
		    void SetOptions([In] NativeMethods.FOS fos);

        void GetOptions(out NativeMethods.FOS pfos);
		    void SetDefaultFolder([In, MarshalAs(UnmanagedType.Interface)] IShellItem 
            psi);
		    void SetFolder([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi);
        void GetFolder([MarshalAs(UnmanagedType.Interface)]out IShellItem ppsi);
        void GetCurrentSelection([MarshalAs(UnmanagedType.Interface)]out IShellItem ppsi);
		    void SetFileName([In, MarshalAs(UnmanagedType.LPWStr)] string pszName);
		    
		    
		    void GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);
		    void SetTitle([In, MarshalAs(UnmanagedType.LPWStr)] string pszTitle);
        void SetOkButtonLabel([In, MarshalAs(UnmanagedType.LPWStr)] string pszText);
		    void SetFileNameLabel([In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void GetResult([MarshalAs(UnmanagedType.Interface)]out IShellItem ppsi);
        void AddPlace([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi, 
            NativeMethods.FDAP fdap);
        void SetDefaultExtension([In, MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);
        void Close([MarshalAs(UnmanagedType.Error)] int hr);
        void SetClientGuid([In] ref Guid guid);
        void ClearClientData();
	    void SetFilter([MarshalAs(UnmanagedType.Interface)] IntPtr pFilter);	
	    /// <summary>
	    /// GetResults returns every chosen item, which matters when the options allow multiple
	    /// selection; GetResult above returns a single item.
	    /// </summary>
	    void GetResults([MarshalAs(UnmanagedType.Interface)] out IShellItemArray 
            ppenum);

	    void GetSelectedItems([MarshalAs(UnmanagedType.Interface)] out 
            IShellItemArray ppsai);
    }
}
