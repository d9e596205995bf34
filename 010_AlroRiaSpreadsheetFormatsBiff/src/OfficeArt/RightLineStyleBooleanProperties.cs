/*
 * Bit values for right-line style settings: each setting bit below 0x10000 has a fUse partner
 * exactly 16 bits higher, e.g. fRightLine 0x8 and fUsefRightLine 0x80000 (0x8 << 16).
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// No [Flags] attribute, so ToString on a combined value prints a number rather than member
    /// names.
    /// </summary>
    internal enum RightLineStyleBooleanProperties
    {
        fRightNoLineDrawDash = 0x00000001,
        fLineRightFillShape = 0x00000002,
        fRightHitTestLine = 0x00000004,
        fRightLine = 0x00000008,
        reserved1 = 0x00000010,
        fRightInsetPenOK = 0x00000020,
        fRightInsetPen = 0x00000040,
        reserved2 = 0x00000080,
        reserved3 = 0x00000100,
        unused1 = 0x00000200,
        unused21 = 0x00000400,
        unused22 = 0x00000800,
        unused23 = 0x00001000,
        unused24 = 0x00002000,
        unused25 = 0x00004000,
        unused26 = 0x00008000,
        fUsefRightNoLineDrawDash = 0x00010000,
        fUsefLineRightFillShape = 0x00020000,
        fUsefRightHitTestLine = 0x00040000,
        fUsefRightLine = 0x00080000,
        unused3 = 0x00100000,
        fUsefRightInsetPenOK = 0x00200000,
        fUsefRightInsetPen = 0x00400000,
        unused4 = 0x00800000,
        unused5 = 0x01000000,
        unused6 = 0x02000000,
    }
}
