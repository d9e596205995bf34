/*
 * Three ushort levels 0 to 2; NoThreshold is 0 and the default.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum AverageThreshold : ushort
    {
        NoThreshold = 0,
        OneStandardDeviation = 1,
        TwoStandardDeviation = 2,
    }
}
