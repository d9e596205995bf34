namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The workbook window [MS-XLS 2.4.345]: position and size in twips, flags (scroll bars and
	/// tabs shown), the active sheet, the first tab shown, the number of selected sheets and the
	/// width of the tab area. Reading makes the active sheet active once the sheets exist.
	/// </summary>
	internal class Window1Record : WorkbookLevelRecord
	{
		private short _xWn = 0x0168, _yWn = 0x001E, _dxWn = 0x4200, _dyWn = 0x2D10;
		private ushort _flags = 0x0038;
		private ushort _itabCur;
		private ushort _itabFirst;
		private ushort _ctabSel = 1;
		private ushort _wTabRatio = 0x0258;

		public Window1Record()
		{
		}

		public Window1Record(Workbook workbook)
		{
			int index = workbook.Sheets.IndexOf(workbook.View.ActiveSheet);
			_itabCur = (ushort)(index < 0 ? 0 : index);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Window1; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_xWn = context.ReadInt16();
			_yWn = context.ReadInt16();
			_dxWn = context.ReadInt16();
			_dyWn = context.ReadInt16();
			_flags = context.ReadUInt16();
			_itabCur = context.ReadUInt16();
			_itabFirst = context.ReadUInt16();
			_ctabSel = context.ReadUInt16();
			_wTabRatio = context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_xWn);
			context.Write(_yWn);
			context.Write(_dxWn);
			context.Write(_dyWn);
			context.Write(_flags);
			context.Write(_itabCur);
			context.Write(_itabFirst);
			context.Write(_ctabSel);
			context.Write(_wTabRatio);
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			Workbook workbook = context.Workbook;
			context.GetActions(ActionType.View).Add(param =>
			{
				if (_itabCur < workbook.Sheets.Count)
					workbook.View.ActiveSheet = workbook.Sheets[_itabCur];
			});
		}
	}
}
