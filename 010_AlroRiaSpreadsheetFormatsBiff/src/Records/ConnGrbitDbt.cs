/*
 * Three ushort codes 4, 5 and 6; 0 has no member.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum ConnGrbitDbt : ushort
    {
        ConnGrbitDbtWeb = 0x0004,
        ConnGrbitDbtOledb = 0x0005,
        ConnGrbitDbtAdo = 0x0006,
    }
}
