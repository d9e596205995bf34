/*
 * Bit masks of the line style boolean property: values in the low word, and in the high word one
 * flag per value saying it is set.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Line flags [MS-ODRAW 2.3.8.39]; each fUse bit is its value bit shifted left 16.
    /// </summary>
    [Flags]
    internal enum LineStyleBooleanProperties
    {
        fNoLineDrawDash = 0x00000001,
        fLineFillShape = 0x00000002,
        fHitTestLine = 0x00000004,
        fLine = 0x00000008,
        fArrowheadsOK = 0x00000010,
        fInsetPenOK = 0x00000020,
        fInsetPen = 0x00000040,
        fLineOpaqueBackColor = 0x00000200,
        fUsefNoLineDrawDash = 0x00010000,
        fUsefLineFillShape = 0x00020000,
        fUsefHitTestLine = 0x00040000,
        fUsefLine = 0x00080000,
        fUsefArrowheadsOK = 0x00100000,
        fUsefInsetPenOK = 0x00200000,
        fUsefInsetPen = 0x00400000,
        /// <summary>
        /// fLineOpaqueBackColor 0x200 shifted left 16 gives 0x2000000, so this pair sits apart from
        /// the others.
        /// </summary>
        fUsefLineOpaqueBackColor = 0x02000000,
    }
}
