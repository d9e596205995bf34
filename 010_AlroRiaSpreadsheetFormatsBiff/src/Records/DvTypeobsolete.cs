/*
 * Byte values 0 to 7 in listed order, Any being 0.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum DvTypeobsolete : byte
    {
        Any,
        WholeNumber,
        Decimal,
        List,
        Date,
        Time,
        Text,
        Custom, 
    }
}
