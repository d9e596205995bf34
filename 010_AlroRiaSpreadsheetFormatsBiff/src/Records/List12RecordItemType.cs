/*
 * Three implicit values, 0 to 2, in listed order.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum List12RecordItemType
    {
        List12BlockLevel,
        List12TableStyleClientInfo,
        List12DisplayName,
    }
}
