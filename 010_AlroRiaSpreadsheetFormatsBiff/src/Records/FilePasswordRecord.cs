/*
 * Both ReadContent and WriteContent throw NotSupportedException, so any attempt to read or write
 * this record's content fails with that exception.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    sealed class FilePasswordRecord : BiffRecord
    {
        public FilePasswordRecord()
        {
        }
        internal override BiffRecordType RecordType { get { return BiffRecordType.FilePass; } }

        short wEncryptionType;
        byte[] remainder;

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            throw new NotSupportedException();
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            throw new NotSupportedException();
        }
    }
}
