/*
 * Six codes 0 to 5; note msospcoa0 is 5, while 0, the default, is msospcoaAny.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal enum Spcoa
    {
        msospcoaAny = 0x00000000,
        msospcoa30 = 0x00000001,
        msospcoa45 = 0x00000002,
        msospcoa60 = 0x00000003,
        msospcoa90 = 0x00000004,
        msospcoa0 = 0x00000005,
    }
}
