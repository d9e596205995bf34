namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Scroll bar subrecord of a list or spin control (ft 0x0C, cb 20).
    /// </summary>
    class FtSbs : FtKeptAsRead
    {
    }
}
