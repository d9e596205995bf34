/*
 * Bit values for top-line style settings: each setting bit below 0x10000 has a fUse partner 16
 * bits higher, e.g. fTopInsetPen 0x40 and fUsefTopInsetPen 0x400000 (0x40 << 16).
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Without [Flags], ToString on a mix of bits prints a number, not member names.
    /// </summary>
    internal enum TopLineStyleBooleanProperties
    {
        fTopNoLineDrawDash = 0x00000001,
        fLineTopFillShape = 0x00000002,
        fTopHitTestLine = 0x00000004,
        fTopLine = 0x00000008,
        reserved1 = 0x00000010,
        fTopInsetPenOK = 0x00000020,
        fTopInsetPen = 0x00000040,
        reserved2 = 0x00000080,
        reserved3 = 0x00000100,
        unused1 = 0x00000200,
        unused21 = 0x00000400,
        unused22 = 0x00000800,
        unused23 = 0x00001000,
        unused24 = 0x00002000,
        unused25 = 0x00004000,
        unused26 = 0x00008000,
        fUsefTopNoLineDrawDash = 0x00010000,
        fUsefLineTopFillShape = 0x00020000,
        fUsefTopHitTestLine = 0x00040000,
        fUsefTopLine = 0x00080000,
        unused3 = 0x00100000,
        fUsefTopInsetPenOK = 0x00200000,
        fUsefTopInsetPen = 0x00400000,
        unused4 = 0x00800000,
        unused5 = 0x01000000,
        unused6 = 0x02000000,
    }
}
