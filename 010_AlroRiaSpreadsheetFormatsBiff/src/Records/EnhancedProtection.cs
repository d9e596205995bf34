/*
 * Fifteen protection bits, one per member from 0x0001 to 0x4000, so all of them together make
 * 0x7FFF.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// [Flags] lets combinations such as iprotSort | iprotAutoFilter (0x1800) print as member
    /// names.
    /// </summary>
    [Flags()]
    internal enum EnhancedProtection
    {
        iprotObjects = 0x0001,
        iprotScenarios = 0x0002,
        iprotFormatCells = 0x0004,
        iprotFormatColumns = 0x0008,
        iprotFormatRows = 0x0010,
        iprotInsertColumns = 0x0020,
        iprotInsertRows = 0x0040,
        iprotInsertHyperlinks = 0x0080,
        iprotDeleteColumns = 0x0100,
        iprotDeleteRows = 0x0200,
        iprotSelLockedCells = 0x0400,
        iprotSort = 0x0800,
        iprotAutoFilter = 0x1000,
        iprotPivotTables = 0x2000,
        iprotSelUnlockedCells = 0x4000,
    }
}
