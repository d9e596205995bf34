/*
 * Keeps the record body as raw bytes: Read copies all length bytes, and Write emits them back
 * unchanged.
 */
namespace  AlroRia.Spreadsheet.Formats.Biff.Records
{
	class EntExU2Record: BiffRecord
	{
		private byte[] rgb;

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			rgb = context.ReadBytes(length);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.EntExU2; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(rgb );
		}
	}
}
