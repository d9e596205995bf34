/*
 * Byte codes 1 to 5 and 7; 0 and 6 have no member, so default(CFVOType) matches no name.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum CFVOType : byte
    {
        X = 0x01,
        Minimum = 0x02,
        Maximum = 0x03,
        MinimumPlusXPercent = 0x04,
        MinimumInXPercentile = 0x05,
        FormulaResult = 0x07,
    }
}
