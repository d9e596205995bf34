/*
 * int codes 0 to 4; XCLRAUTO is 0 and the default value.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum XColorType
    {
        XCLRAUTO = 0x00000000,
        XCLRINDEXED = 0x00000001,
        XCLRRGB = 0x00000002,
        XCLRTHEMED = 0x00000003,
        XCLRNINCHED = 0x00000004,
    }
}
