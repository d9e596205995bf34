/*
 * Names the fill flags of a drawing shape as bits of one 32-bit value, so the Flags attribute lets
 * several be set together in one property.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Fill flags [MS-ODRAW 2.3.7.43]; each fUse bit is its value bit shifted left 16.
    /// </summary>
    [Flags]
    internal enum FillStyleBooleanProperties
    {
        fNoFillHitTest = 0x00000001,
        fillUseRect = 0x00000002,
        fillShape = 0x00000004,
        fHitTestFill = 0x00000008,
        fFilled = 0x00000010,
        fUseShapeAnchor = 0x00000020,
        fRecolorFillAsPicture = 0x00000040,
        /// <summary>
        /// For example fUsefFilled, 0x00100000, pairs with fFilled, 0x10, which sits 16 bits lower.
        /// </summary>
        fUsefNoFillHitTest = 0x00010000,
        fUsefillUseRect = 0x00020000,
        fUsefillShape = 0x00040000,
        fUsefHitTestFill = 0x00080000,
        fUsefFilled = 0x00100000,
        fUsefUseShapeAnchor = 0x00200000,
        fUsefRecolorFillAsPicture = 0x00400000,
    }
}
