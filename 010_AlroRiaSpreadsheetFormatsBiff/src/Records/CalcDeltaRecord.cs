/*
 * Holds one double that is read from the record content and written back unchanged as 8 bytes.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CalcDeltaRecord : BiffRecord
    {
        /// <summary>
        /// Stays 0.001 when no record content is read.
        /// </summary>
        double _value = 0.001;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            this._value = context.ReadDouble();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.CalcDelta; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Writer.Write(this._value);
        }
    }
}
