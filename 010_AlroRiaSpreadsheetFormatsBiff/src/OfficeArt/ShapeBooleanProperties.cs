/*
 * Bit flags for shape settings; each setting bit below 0x10000 has a fUse partner shifted left 16,
 * e.g. fOleIcon 0x20 and fUsefOleIcon 0x200000.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// [Flags] lets ToString list member names for combined values.
    /// </summary>
    [Flags()]
    internal enum ShapeBooleanProperties
    {
        fBackground = 0x00000001,
        reserved1 = 0x00000002,
        fInitiator = 0x00000004,
        fLockShapeType = 0x00000008,
        fPreferRelativeResize = 0x00000010,
        fOleIcon = 0x00000020,
        fFlipVOverride = 0x00000040,
        fFlipHOverride = 0x00000080,
        fPolicyBarcode = 0x00000100,
        fPolicyLabel = 0x00000200,
        unused1 = 0x00000400,
        unused2 = 0x00000800,
        unused31 = 0x00001000,
        unused32 = 0x00002000,
        unused33 = 0x00004000,
        unused34 = 0x00008000,
        fUsefBackground = 0x00010000,
        /// <summary>
        /// reserved1 (0x2) has no fUse partner; its would-be position 0x20000 is named unused4.
        /// </summary>
        unused4 = 0x00020000,
        fUsefInitiator = 0x00040000,
        fUsefLockShapeType = 0x00080000,
        fUsefPreferRelativeResize = 0x00100000,
        fUsefOleIcon = 0x00200000,
        fUsefFlipVOverride = 0x00400000,
        fUsefFlipHOverride = 0x00800000,
        fUsefPolicyBarcode = 0x01000000,
        fUsefPolicyLabel = 0x02000000,
        unused5 = 0x04000000,
        unused6 = 0x08000000,
    }
}
