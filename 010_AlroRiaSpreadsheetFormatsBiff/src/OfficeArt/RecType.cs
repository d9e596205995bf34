/*
 * Names OfficeArt record types by their 16-bit type code; the ushort base lets any raw code be
 * cast to RecType.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Written in decimal and not sorted; apart from 0, values span 61440 (0xF000) to 61730
    /// (0xF122).
    /// </summary>
    internal enum RecType : ushort
    {
        /// <summary>
        /// Being 0, this member is default(RecType).
        /// </summary>
        OfficeArtUnknown = 0,
        OfficeArtFConnectorRule = 61458,
        OfficeArtFArcRule = 61460,
        OfficeArtFCalloutRule = 61463,
        OfficeArtFOPT = 61451,
        OfficeArtSpgrContainer = 61443,
        OfficeArtBStoreContainer = 61441,
        OfficeArtSpContainer = 61444,
        OfficeArtFBSE = 61447,
        OfficeArtDggContainer = 61440,
        OfficeArtSplitMenuColorContainer = 61726,
        OfficeArtTertiaryFOPT = 61730,
        OfficeArtColorMRUContainer = 61722,
        OfficeArtFDGGBlock = 61446,
        OfficeArtFDG = 61448,
        OfficeArtFRITContainer = 61720,
        OfficeArtFSPGR = 61449,
        OfficeArtFSP = 61450,
        OfficeArtSecondaryFOPT = 61729,
        OfficeArtChildAnchor = 61455,
        OfficeArtClientAnchorSheet = 61456,
        OfficeArtClientData = 61457,
        OfficeArtFPSPL = 61725,
        OfficeArtSolverContainer = 61445,
        OfficeArtClientTextbox = 61453,
        OfficeArtDgContainer = 61442,
        /// <summary>
        /// Blip codes form two runs, 61466–61471 and 61481–61482, so a range test for blip kinds
        /// must cover both.
        /// </summary>
        OfficeArtBlipEMF = 61466,
        OfficeArtBlipWMF = 61467,
        OfficeArtBlipPICT = 61468,
        OfficeArtBlipJPEG = 61469,
        OfficeArtBlipPNG = 61470,
        OfficeArtBlipDIB = 61471,
        OfficeArtBlipTIFF = 61481,
        OfficeArtBlipJPEG2 = 61482,
    }
}
