/*
 * Two shadow bits, each paired with a fUse bit 16 higher, e.g. fShadow 0x2 and fUsefShadow
 * 0x20000.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    [Flags()]
    internal enum ShadowStyleBooleanProperties
    {
        fshadowObscured = 0x00000001,
        fShadow = 0x00000002,
        fUsefshadowObscured = 0x00010000,
        fUsefShadow = 0x00020000,
    }
}
