/*
 * Fourteen byte codes 0x00 to 0x0D in consecutive order; Consolidate_Area is 0 and so
 * default(BuiltInName).
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum BuiltInName : byte
    {
        Consolidate_Area = 0x00,
        Auto_Open = 0x01,
        Auto_Close = 0x02,
        Extract = 0x03,
        Database = 0x04,
        Criteria = 0x05,
        Print_Area = 0x06,
        Print_Titles = 0x07,
        Recorder = 0x08,
        Data_Form = 0x09,
        Auto_Activate = 0x0A,
        Auto_Deactivate = 0x0B,
        Sheet_Title = 0x0C,
        /// <summary>
        /// _FilterDatabase, at 0x0D, is the highest code.
        /// </summary>
        _FilterDatabase = 0x0D,
    }
}
