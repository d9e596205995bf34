namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Sft is the only subrecord of a shared feature record.
    /// </summary>
    internal enum FtType : ushort
    {
        Macro = 0x0004,
        FtPictFmla = 9,// Indicates that this subrecord extends a record to contain a Picture formula
        Sft = 0x0014, // Should be first and only subrecord in shared feature record
    }
}
