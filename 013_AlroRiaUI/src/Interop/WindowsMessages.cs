namespace AlroRia.UI.Interop
{
    /// <summary>
    /// The window messages the message processors look at (WM_*).
    /// </summary>
    internal enum WindowsMessages
    {
        Activate = 0x0006,
        GetMinMaxInfo = 0x0024,
        ActivateApp = 0x001C,
        NcCalcSize = 0x0083,
        NcHitTest = 0x0084,
        NcLButtonDown = 0x00A1,
        NcLButtonDblClk = 0x00A3,
        MouseMove = 0x0200,
        LButtonDown = 0x0201,
        LButtonUp = 0x0202,
        LButtonDblClk = 0x0203,
        ThemeChanged = 0x031A,
    }
}
