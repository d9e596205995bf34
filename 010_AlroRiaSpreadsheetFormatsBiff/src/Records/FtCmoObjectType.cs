/*
 * Values of the kind field of an object record, from groups and shapes to form controls, notes and
 * drawing objects; gaps in the numbering, such as 0x0A, have no member.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The kind of an object record [MS-XLS 2.5.105].
    /// </summary>
    internal enum FtCmoObjectType : ushort
    {
        Group = 0x00,
        Line = 0x01,
        Rectangle = 0x02,
        Oval = 0x03,
        Arc = 0x04,
        Chart = 0x05,
        Text = 0x06,
        Button = 0x07,
        Picture = 0x08,
        Polygon = 0x09,
        Checkbox = 0x0B,
        RadioButton = 0x0C,
        EditBox = 0x0D,
        Label = 0x0E,
        DialogBox = 0x0F,
        SpinControl = 0x10,
        Scrollbar = 0x11,
        List = 0x12,
        GroupBox = 0x13,
        DropdownList = 0x14,
        Note = 0x19,
        OfficeArtObject = 0x1E,
    }
}
