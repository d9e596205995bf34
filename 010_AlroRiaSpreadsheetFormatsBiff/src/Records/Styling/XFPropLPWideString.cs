/*
 * Declares an empty subclass of XFFixedPropValue that adds no members.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records.Styling
{
    class XFPropLPWideString : XFFixedPropValue
    {
    }
}
