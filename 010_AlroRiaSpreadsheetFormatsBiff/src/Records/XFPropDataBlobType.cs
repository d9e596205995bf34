/*
 * ushort property codes 0x0000 to 0x002C; FillPattern is 0 and the default.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Consecutive from 0x0000 to 0x0026, then 0x0029 to 0x002C; 0x0027 and 0x0028 have no member,
    /// so casting those yields an unnamed value.
    /// </summary>
    internal enum XFPropDataBlobType : ushort
    {
        FillPattern = 0x0000,
        ForegroundColor = 0x0001,
        BackgroundColor = 0x0002,
        /// <summary>
        /// 0x0003 here, while ExtPropType.GradientFill is 0x06; the two numberings differ and must
        /// not be cast into each other.
        /// </summary>
        GradientFill = 0x0003,
        GradientStop = 0x0004,
        TextColor = 0x0005,
        TopBorder = 0x0006,
        BottomBorder = 0x0007,
        LeftBorder = 0x0008,
        RightBorder = 0x0009,
        DiagonalBorder = 0x000A,
        VerticalBorder = 0x000B,
        HorizontalBorder = 0x000C,
        DiagonalUp = 0x000D,
        DiagonalDown = 0x000E,        
        HorizontalAlignment = 0x000F,
        VerticalAlignment = 0x0010,
        TextRotation = 0x0011,
        TextIndentation = 0x0012,
        ReadingOrder = 0x0013,
        TextWrapped = 0x0014, // word wrap in Excel
        JustifyDistributed = 0x0015,
        ShrinkToFit = 0x0016,
        CellMerged = 0x0017,
        FontName = 0x0018,
        FontWeight = 0x0019,
        FontUnderline = 0x001A,
        Script = 0x001B,
        Italic = 0x001C,
        Strikethrough = 0x001D,
        OutlineStyle = 0x001E,
        ShadowStyle = 0x001F,
        TextCondensed = 0x0020,
        TextExtended = 0x0021,
        CharacterSet = 0x0022,
        FontFamily = 0x0023,
        TextSize = 0x0024,
        FontScheme = 0x0025,
        NumberFormat = 0x0026,
        FormatIdentifier = 0x0029,
        RelativeTextIndentationLevel = 0x002A,
        Locked = 0x002B,
        /// <summary>
        /// Protected, at 0x002C (44), is the highest defined code.
        /// </summary>
        Protected = 0x002C,
    }
}
