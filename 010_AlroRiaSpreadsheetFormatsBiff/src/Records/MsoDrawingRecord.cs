namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A part of the drawing of a sheet (an OfficeArtDgContainer cut at its object and text
	/// records), kept as read.
	/// </summary>
	internal class MsoDrawingRecord : BiffRecord
	{
		private byte[] _data;

		public MsoDrawingRecord()
		{
		}

		public MsoDrawingRecord(byte[] data)
		{
			_data = data;
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MsoDrawing; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_data);
		}
	}
}
