/*
 * Bit masks of the picture boolean property: the low 16 bits hold values, the high 16 bits say
 * which of those values are set.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Picture flags [MS-ODRAW 2.3.23.25]; each fUse bit is its value bit shifted left 16.
    /// </summary>
    [Flags]
    internal enum BlipBooleanProperties
    {
        fPictureActive = 0x00000001,
        fPictureBiLevel = 0x00000002,
        fPictureGray = 0x00000004,
        fNoHitTestPicture = 0x00000008,
        fLooping = 0x00000010,
        fRewind = 0x00000020,
        fPicturePreserveGrays = 0x00000040,
        fUsefPictureActive = 0x00010000,
        fUsefPictureBiLevel = 0x00020000,
        fUsefPictureGray = 0x00040000,
        fUsefNoHitTestPicture = 0x00080000,
        fUsefLooping = 0x00100000,
        fUsefRewind = 0x00200000,
        /// <summary>
        /// For example fPicturePreserveGrays 0x40 shifted left 16 gives fUsefPicturePreserveGrays
        /// 0x400000.
        /// </summary>
        fUsefPicturePreserveGrays = 0x00400000,
    }
}
