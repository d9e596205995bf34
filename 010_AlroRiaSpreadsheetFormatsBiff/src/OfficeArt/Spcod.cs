/*
 * Four codes 0 to 3; msospcodTop, being 0, is the default value.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal enum Spcod
    {
        msospcodTop = 0x00000000,
        msospcodCenter = 0x00000001,
        msospcodBottom = 0x00000002,
        msospcodSpecified = 0x00000003,
    }
}
