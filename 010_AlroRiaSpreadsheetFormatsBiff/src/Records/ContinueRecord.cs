/*
 * Carries one continuation chunk of raw bytes. The buffer is read as the whole content and written
 * back unchanged, and it is settable so ContinueRecordHelper can fill it.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class ContinueRecord : BiffRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.Continue; } }

        public byte[] Buffer
        {
            get { return _buffer; }
            set { _buffer = value; }
        }
        private byte[] _buffer;

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(_buffer);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _buffer = context.ReadBytes(length);
        }
    }
}
