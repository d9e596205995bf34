/*
 * Keeps a record's content as raw bytes: reading takes the whole content length, and writing emits
 * the bytes unchanged.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Represents the Continue Big Name Record
    /// </summary>
    class ContinueBigNameRecord : BiffRecord
    {
        byte[] _data;
        public ContinueBigNameRecord(byte[] bytes)
        {
            this._data = bytes;
        }
        public ContinueBigNameRecord()
        {

        }
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            this._data = context.ReadBytes(length);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.ContinueBigName; }
        }

        /// <summary>
        /// Returns the stored array, so changing its contents changes what is written; it is null
        /// until a constructor with bytes or a read sets it.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(_data);
        }
    }
}
