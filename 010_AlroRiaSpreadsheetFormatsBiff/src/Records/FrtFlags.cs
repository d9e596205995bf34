using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// fFrtRef is 0, so HasFlag(fFrtRef) is true for every value.
    /// </summary>
    [Flags()]
    internal enum FrtFlags : ushort
    {
        fFrtRef = 0x0000,
        fFrtAlert = 0x0001,
    }
}
