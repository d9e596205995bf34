/*
 * Gives the lock flags of a shape as bits of one 32-bit value: ten value bits in the low word and,
 * 16 bits higher, a matching fUse bit for each.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Lock flags of a shape [MS-ODRAW 2.3.1.1]; each fUse bit is its value bit shifted left 16.
    /// </summary>
    [Flags]
    internal enum ProtectionBooleanProperties
    {
        /// <summary>
        /// No member names bits 10 to 15 or 26 to 31.
        /// </summary>
        fLockAgainstGrouping = 0x00000001,
        fLockAdjustHandles = 0x00000002,
        fLockText = 0x00000004,
        fLockVertices = 0x00000008,
        fLockCropping = 0x00000010,
        fLockAgainstSelect = 0x00000020,
        fLockPosition = 0x00000040,
        fLockAspectRatio = 0x00000080,
        fLockRotation = 0x00000100,
        fLockAgainstUngrouping = 0x00000200,
        /// <summary>
        /// A lock combined with its fUse bit, for example fLockAspectRatio | fUsefLockAspectRatio,
        /// gives 0x00800080.
        /// </summary>
        fUsefLockAgainstGrouping = 0x00010000,
        fUsefLockAdjustHandles = 0x00020000,
        fUsefLockText = 0x00040000,
        fUsefLockVertices = 0x00080000,
        fUsefLockCropping = 0x00100000,
        fUsefLockAgainstSelect = 0x00200000,
        fUsefLockPosition = 0x00400000,
        fUsefLockAspectRatio = 0x00800000,
        fUsefLockRotation = 0x01000000,
        fUsefLockAgainstUngrouping = 0x02000000,
    }
}
