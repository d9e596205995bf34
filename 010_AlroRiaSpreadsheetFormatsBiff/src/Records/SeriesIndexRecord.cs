/*
 * Reads and writes a single 16-bit value, typed as SeriesDataType.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class SeriesIndexRecord : BiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.SIIndex; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write((ushort)_numIndex);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _numIndex = (SeriesDataType)context.ReadUInt16();
        }

        /// <summary>
        /// Values start at 1: series values 1, category labels 2, bubble sizes 3.
        /// </summary>
        public enum SeriesDataType : ushort
        {
            SeriesValues = 1,
            CategoryLabels,
            BubbleSizes
        }

        SeriesDataType _numIndex;

    }
}
