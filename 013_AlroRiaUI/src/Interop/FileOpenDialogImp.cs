using System.Runtime.InteropServices;

namespace AlroRia.UI.Interop
{
    /// <summary>
    /// The shell's FileOpenDialog coclass; `new IFileOpenDialog()` creates one through CoClass.
    /// </summary>
    [ComImport, Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7"), ClassInterface(ClassInterfaceType.None)]
    class FileOpenDialogImp
    {
    }
}
