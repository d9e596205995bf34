using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Text flow of a shape [MS-ODRAW 2.4.26].
    /// </summary>
    internal enum MSOTXFL
    {
        msotxflHorzN = 0,
        msotxflTtoBA = 1,
        msotxflBtoT = 2,
        msotxflTtoBN = 3,
        msotxflHorzA = 4,
        msotxflVertN = 5,
    }
}
