/*
 * Lists the rule kinds that a conditional formatting extension record stores as one byte.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The kind of a conditional formatting rule in its extension record [MS-XLS 2.4.42].
    /// </summary>
    internal enum CFTemplate : byte
    {
        CellValue = 0x00,
        Formula = 0x01,
        ColorScale = 0x02,
        DataBar = 0x03,
        IconSet = 0x04,
        Filter = 0x05,
        /// <summary>
        /// No member has 0x06, 0x0D, 0x0E or 0x1C, so casting one of those bytes gives an unnamed
        /// value.
        /// </summary>
        UniqueValues = 0x07,
        ContainsText = 0x08,
        ContainsBlanks = 0x09,
        ContainsNoBlanks = 0x0A,
        ContainsErrors = 0x0B,
        ContainsNoErrors = 0x0C,
        /// <summary>
        /// Today through ThisMonth are the date-relative kinds, and they take the consecutive bytes
        /// 0x0F to 0x18.
        /// </summary>
        Today = 0x0F,
        Tomorrow = 0x10,
        Yesterday = 0x11,
        Last7Days = 0x12,
        LastMonth = 0x13,
        NextMonth = 0x14,
        ThisWeek = 0x15,
        NextWeek = 0x16,
        LastWeek = 0x17,
        ThisMonth = 0x18,
        AboveAverage = 0x19,
        BelowAverage = 0x1A,
        DuplicateValues = 0x1B,
        AboveOrEqualToAverage = 0x1D,
        BelowOrEqualToAverage = 0x1E,
    }
}
