namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The colour of a font as a palette index; Default (0x7FFF) is the automatic colour.
    /// </summary>
    internal enum IcvFont : ushort
    {
        Default = 0x7FFF,
    }
}
