namespace AlroRia.UI.Interop
{
    /// <summary>
    /// Results of WM_NCHITTEST (HT*) that the message processors tell apart.
    /// </summary>
    internal enum HitTest
    {
        NoWhere = 0,
        Client = 1,
        Caption = 2,
        SysMenu = 3,
        MinButton = 8,
        MaxButton = 9,
        Top = 12,
        Close = 20,
    }
}
