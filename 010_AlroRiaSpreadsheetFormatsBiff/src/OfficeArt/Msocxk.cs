using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// How the connection sites of a shape are given [MS-ODRAW 2.4.3].
    /// </summary>
    internal enum Msocxk
    {
        msocxkNone = 0,
        msocxkSegments = 1,
        msocxkCustom = 2,
        msocxkRect = 3,
    }
}
