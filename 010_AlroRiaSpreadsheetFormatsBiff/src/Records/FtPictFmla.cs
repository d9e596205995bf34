namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Picture formula subrecord (ft 0x09): the formula of an embedded object's link.
    /// </summary>
    class FtPictFmla : FtKeptAsRead
    {
    }
}
