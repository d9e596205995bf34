/*
 * Sparse flag set: bits 0x2, 0x8 and 0x10, each with a fUse partner 16 bits higher, such as
 * 0x20000 for 0x2.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    [Flags()]
    internal enum TextBooleanProperties
    {
        fFitShapeToText = 0x00000002,
        fAutoTextMargin = 0x00000008,
        fSelectText = 0x00000010,
        fUsefFitShapeToText = 0x00020000,
        fUsefAutoTextMargin = 0x00080000,
        fUsefSelectText = 0x00100000,
    }
}
