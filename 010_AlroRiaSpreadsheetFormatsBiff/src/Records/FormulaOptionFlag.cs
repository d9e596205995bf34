/*
 * Bits 0x1, 0x2 and 0x8 with None as 0; 0x4 is unnamed.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum FormulaOptionFlag : ushort
    {
        None = 0,
        fAlwaysCalc = 0x0001,
        fCalcOnLoad = 0x0002,
        fShrFmla = 0x0008,
    }
}
