namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Page setup [MS-XLS 2.4.257]: paper size, scale, first page number, fit to pages, flags,
	/// resolutions, header and footer margins and copies; a new record holds the defaults (no
	/// printer settings, 100%).
	/// </summary>
	internal class SetupRecord : BiffRecord
	{
		private ushort _iPaperSize = 9, _iScale = 100, _iPageStart = 1, _iFitWidth = 1, _iFitHeight = 1;
		private ushort _grbit = 0x0044;
		private ushort _iRes = 600, _iVRes = 600;
		private double _numHdr = 0.5, _numFtr = 0.5;
		private ushort _iCopies = 1;

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Setup; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_iPaperSize = context.ReadUInt16();
			_iScale = context.ReadUInt16();
			_iPageStart = context.ReadUInt16();
			_iFitWidth = context.ReadUInt16();
			_iFitHeight = context.ReadUInt16();
			_grbit = context.ReadUInt16();
			_iRes = context.ReadUInt16();
			_iVRes = context.ReadUInt16();
			_numHdr = context.ReadDouble();
			_numFtr = context.ReadDouble();
			_iCopies = context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_iPaperSize);
			context.Write(_iScale);
			context.Write(_iPageStart);
			context.Write(_iFitWidth);
			context.Write(_iFitHeight);
			context.Write(_grbit);
			context.Write(_iRes);
			context.Write(_iVRes);
			context.Write(_numHdr);
			context.Write(_numFtr);
			context.Write(_iCopies);
		}
	}
}
