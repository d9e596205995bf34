namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Radio button group data subrecord (ft 0x11, cb 4).
    /// </summary>
    class FtRboData : FtKeptAsRead
    {
    }
}
