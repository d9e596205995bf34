/*
 * Declares the COM interface for the set of shell items a dialog returns. The runtime calls its
 * methods through vtable slots in declaration order. Callers read GetCount, then fetch each item
 * with GetItemAt.
 */
using System;
using System.Runtime.InteropServices;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// The items picked in a multi-select file dialog. Method order follows the native vtable.
    /// </summary>
    [ComImport, Guid("b63ea76d-1f85-456f-a19c-48159efa858b"),
            InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IShellItemArray
    {
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from any method here is thrown as an exception.
        /// </summary>
        void BindToHandler([In] IntPtr pbc, [In] ref Guid rbhid,
            [In] ref Guid riid, out IntPtr ppvOut);
        void GetPropertyStore([In] int flags, [In] ref Guid riid, out IntPtr ppv);
        void GetPropertyDescriptionList([In] IntPtr keyType, [In] ref Guid riid, out IntPtr ppv);
        void GetAttributes([In] int dwAttribFlags, [In] uint sfgaoMask, out uint psfgaoAttribs);
        void GetCount(out uint pdwNumItems);
        /// <summary>
        /// The index is zero-based and must be below the count from GetCount.
        /// </summary>
        void GetItemAt([In] uint dwIndex, [MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
        void EnumItems(out IntPtr ppenumShellItems);
    }
}
