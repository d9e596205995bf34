namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Picture flags subrecord of an object (ft 0x08, cb 2).
    /// </summary>
    class FtPioGrbit : FtKeptAsRead
    {
    }
}
