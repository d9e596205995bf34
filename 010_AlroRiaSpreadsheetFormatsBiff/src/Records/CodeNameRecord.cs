/*
 * Carries a workbook name as a Unicode string that is read, written back unchanged, and copied to
 * the workbook's Name when Apply runs.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Base for workbook records whose effect on the workbook is kept in Apply rather than in
    /// reading.
    /// </summary>
    abstract class WorkbookLevelRecord : BiffRecord, IWorkbookPass2Record
    {
        public abstract void Apply(BiffReaderWorkbookContext context);
    }

    class CodeNameRecord : WorkbookLevelRecord
    {
        XLUnicodeString _value;
        public CodeNameRecord(string name)
        {
            _value = name;
        }
        public CodeNameRecord()
        {

        }
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _value.Read(context.Reader);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.CodeName; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _value.Write(context);
        }

        public override void Apply(BiffReaderWorkbookContext context)
        {
            context.Workbook.Name = _value;
        }
    }
}
