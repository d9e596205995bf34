/*
 * Byte codes 0 through 8, consecutive; None, at 0, is the value of default(CFComparisonFunction).
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum CFComparisonFunction : byte
    {
        None = 0x00,
        Between = 0x01,
        NotBetween = 0x02,
        EqualV1 = 0x03,
        NotEqualToV1 = 0x04,
        GreaterThanV1 = 0x05,
        LessThanV1 = 0x06,
        GreaterThanOrEqualToV1 = 0x07,
        LessThanOrEqualToV1 = 0x08,
    }
}
