namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The division of a sheet window [MS-XLS 2.4.189]: the split position (for frozen panes, the
	/// number of columns and rows kept), the first row and column of the bottom-right pane and
	/// the active pane.
	/// </summary>
	internal class PaneRecord : WorksheetLevelRecord
	{
		private ushort _x;
		private ushort _y;
		private ushort _rwTop;
		private ushort _colLeft;
		private PaneType _pnnAcct = PaneType.BottomRight;
		private byte _unused;

		public PaneRecord()
		{
		}

		public PaneRecord(Worksheet worksheet)
		{
			Pane pane = worksheet.View.Pane;
			_x = (ushort)pane.XSplit;
			_y = (ushort)pane.YSplit;
			_rwTop = (ushort)pane.TopLeftCell.Row;
			_colLeft = (ushort)pane.TopLeftCell.Column;
			_pnnAcct = pane.ActivePane;
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Pane; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_x = context.ReadUInt16();
			_y = context.ReadUInt16();
			_rwTop = context.ReadUInt16();
			_colLeft = context.ReadUInt16();
			_pnnAcct = (PaneType)context.ReadByte();
			_unused = context.ReadByte();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_x);
			context.Write(_y);
			context.Write(_rwTop);
			context.Write(_colLeft);
			context.Write((byte)_pnnAcct);
			context.Write(_unused);
		}

		/// <summary>
		/// The panes are frozen when the Window2 record read before says so.
		/// </summary>
		internal override void Apply(BiffReaderWorksheetContext context)
		{
			Worksheet worksheet = context.Worksheet;
			bool frozen = context.LastWindow2Record != null && context.LastWindow2Record.IsFrozen;
			worksheet.View.Pane = new Pane
			{
				State = frozen ? PaneState.Frozen : PaneState.Split,
				XSplit = _x,
				YSplit = _y,
				TopLeftCell = new CellAddress(_rwTop, _colLeft),
				ActivePane = _pnnAcct,
			};
			if (_x > 0)
				worksheet.EnsurePane(PaneType.TopRight);
			if (_y > 0)
				worksheet.EnsurePane(PaneType.BottomLeft);
			if (_x > 0 && _y > 0)
				worksheet.EnsurePane(PaneType.BottomRight);
		}
	}
}
