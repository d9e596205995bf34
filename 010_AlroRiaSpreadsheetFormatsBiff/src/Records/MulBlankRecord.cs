using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Formatted empty cells next to each other in a row: the row, the first column, an XF index
	/// per cell, then the last column.
	/// </summary>
	internal class MulBlankRecord : WorksheetLevelRecord
	{
		private ushort _row;
		private ushort _firstColumn;
		private readonly List<ushort> _xfs = new List<ushort>();

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MulBlank; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_row = context.ReadUInt16();
			_firstColumn = context.ReadUInt16();
			for (int i = 0; i < (length - 6) / 2; i++)
				_xfs.Add(context.ReadUInt16());
			context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_row);
			context.Write(_firstColumn);
			foreach (ushort xf in _xfs)
				context.Write(xf);
			context.Write((ushort)(_firstColumn + _xfs.Count - 1));
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			for (int i = 0; i < _xfs.Count; i++)
				context.Worksheet.EnsurePromotedCell(_row, _firstColumn + i).SetFormattingRecordUnsafe(context.WorkbookContext.GetCellFormattingRecord(_xfs[i]));
		}
	}
}
