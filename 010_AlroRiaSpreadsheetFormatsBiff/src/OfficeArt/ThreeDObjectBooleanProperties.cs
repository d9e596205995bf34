/*
 * Four setting bits 0x1 to 0x8, each paired with a fUse bit shifted left 16, so f3D 0x8 pairs with
 * fUsef3D 0x80000.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    [Flags()]
    internal enum ThreeDObjectBooleanProperties
    {
        fc3DLightFace = 0x00000001,
        fc3DUseExtrusionColor = 0x00000002,
        fc3DMetallic = 0x00000004,
        f3D = 0x00000008,
        fUsefc3DLightFace = 0x00010000,
        fUsefc3DUseExtrusionColor = 0x00020000,
        fUsefc3DMetallic = 0x00040000,
        fUsef3D = 0x00080000,
    }
}
