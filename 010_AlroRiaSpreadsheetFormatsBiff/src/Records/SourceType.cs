/*
 * int-based, implicit 0 to 3 with LTRANGE as 0.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum SourceType : int
    {
        LTRANGE,
        LTSHAREPOINT,
        LTXML,
        LTEXTERNALDATA
    }
}
