using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Reading direction of shape text [MS-ODRAW 2.4.25].
    /// </summary>
    internal enum MSOTXDIR
    {
        msotxdirLTR = 0,
        msotxdirRTL = 1,
        msotxdirContext = 2,
    }
}
