/*
 * Base for records kept as raw bytes: ReadContent stores the whole payload of the given length,
 * and WriteContent writes it back unchanged.
 */
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    abstract class UnhandledRecord: BiffRecord
    {
        /// <summary>
        /// Each construction of a subclass logs its type and fails a debug assertion with the
        /// type's full name.
        /// </summary>
        public UnhandledRecord()
        {
            System.Diagnostics.Debug.WriteLine("Not handled " + GetType());
            System.Diagnostics.Contracts.Contract.Assert(false, GetType().FullName);
        }
        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(_data);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _data = context.ReadBytes(length);
        }

        byte[] _data;
    }
}
