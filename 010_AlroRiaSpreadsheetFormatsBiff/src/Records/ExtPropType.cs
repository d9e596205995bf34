/*
 * ushort codes 0x04 to 0x0f with 0x0c unnamed; GradientFill is 0x06 here but 0x0003 in
 * XFPropDataBlobType, so the two are not interchangeable.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum ExtPropType : ushort
    {
        ForegroundColor = 0x04,
        BackgroundColor = 0x05,
        GradientFill = 0x06,
        TopBorderColor = 0x07,
        BottomBorderColor = 0x08,
        LeftBorderColor = 0x09,
        RightBorderColor = 0x0a,
        DiagonalBorderColor = 0x0b,
        CellTextColor = 0x0d,
        FontScheme = 0x0e,
        Indentation = 0x0f,
    }
}
