/*
 * Bit masks of the group shape boolean property; a value bit counts only when its fUse partner in
 * the high word is set, otherwise the default holds.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Group and shape flags [MS-ODRAW 2.3.4.44]; each fUse bit is its value bit shifted left 16.
    /// </summary>
    [Flags]
    internal enum GroupShapeBooleanProperties
    {
        fPrint = 0x00000001,
        fHidden = 0x00000002,
        fOneD = 0x00000004,
        fIsButton = 0x00000008,
        fOnDblClickNotify = 0x00000010,
        fBehindDocument = 0x00000020,
        fEditedWrap = 0x00000040,
        fScriptAnchor = 0x00000080,
        fReallyHidden = 0x00000100,
        fAllowOverlap = 0x00000200,
        fUserDrawn = 0x00000400,
        fHorizRule = 0x00000800,
        fNoshadeHR = 0x00001000,
        fStandardHR = 0x00002000,
        fIsBullet = 0x00004000,
        fLayoutInCell = 0x00008000,
        fUsefPrint = 0x00010000,
        fUsefHidden = 0x00020000,
        fUsefOneD = 0x00040000,
        /// <summary>
        /// fIsButton 0x8 shifted left 16 gives this 0x80000.
        /// </summary>
        fUsefIsButton = 0x00080000,
    }
}
