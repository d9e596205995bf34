/*
 * Binds the Template record type to UnhandledRecord, adding no parsing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TemplateRecord : UnhandledRecord
    {

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Template; }
        }

    }
}
