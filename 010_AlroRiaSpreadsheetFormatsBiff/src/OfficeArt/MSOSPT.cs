using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Shape types, stored in the instance of a shape record [MS-ODRAW 2.4.24].
    /// </summary>
    internal enum MSOSPT
    {
        msosptNotPrimitive = 0,
        msosptRectangle = 1,
        msosptPictureFrame = 75,
        msosptHostControl = 201,
        msosptTextBox = 202,
    }
}
