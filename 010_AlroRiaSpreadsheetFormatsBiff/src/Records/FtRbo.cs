namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Radio button subrecord of an object (ft 0x0B, cb 6).
    /// </summary>
    class FtRbo : FtKeptAsRead
    {
    }
}
