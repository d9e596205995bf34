/*
 * ushort codes 2 to 5; 0 and 1 have no member.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum SharedFeatureType : ushort
    {
        ISFPROTECTION = 2,
        ISFFEC2 = 3,
        ISFFACTOID = 4,
        ISFLIST = 5,
    }
}
