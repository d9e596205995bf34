/*
 * Looks up a value by any ExtPropType key, typed by the caller as an ExtPropValueBase subtype.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal interface IPropertyProvider
    {
        T GetPropertyValue<T>(ExtPropType gradientFill)
            where T : ExtPropValueBase;
    }
}
