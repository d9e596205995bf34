/*
 * Names the property ids that the drawing code reads or writes; each value fits in the 14 id bits
 * of an opid.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Property ids of a property table entry [MS-ODRAW 2.3], the low 14 bits of its opid.
    /// </summary>
    internal enum OpId : ushort
    {
        /// <summary>
        /// Every BooleanProperties id has its low six bits set, making it the last id of its block
        /// of 64; for example, 0x013F is 319, which is 4 × 64 + 63.
        /// </summary>
        ProtectionBooleanProperties = 0x007F,
        LTxid = 0x0080,
        TxflTextFlow = 0x0088,
        Txdir = 0x008B,
        TextBooleanProperties = 0x00BF,
        Pib = 0x0104,
        PibName = 0x0105,
        BlipBooleanProperties = 0x013F,
        Cxk = 0x0158,
        FillColor = 0x0181,
        FillBackColor = 0x0183,
        FillCrMod = 0x0184,
        FillBlip = 0x0186,
        FillStyleBooleanProperties = 0x01BF,
        LineColor = 0x01C0,
        LineCrMod = 0x01C3,
        LineFillBlip = 0x01C5,
        LineStyleBooleanProperties = 0x01FF,
        ShadowColor = 0x0201,
        ShadowCrMod = 0x0203,
        ShadowStyleBooleanProperties = 0x023F,
        ShapeBooleanProperties = 0x033F,
        WzName = 0x0380,
        WzDescription = 0x0381,
        /// <summary>
        /// OfficeArtFOPTE.GetValue opens the complex data of this id as a package instead of
        /// reading it as text.
        /// </summary>
        MetroBlob = 0x03A9,
        GroupShapeBooleanProperties = 0x03BF,
    }
}
