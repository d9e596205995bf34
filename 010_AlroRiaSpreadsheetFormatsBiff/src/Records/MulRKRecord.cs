/*
 * Holds one row's run of number cells, each an XF index plus an RK number, in column order from
 * the first column. Reading fills the list, Apply creates each cell and sets its format and value,
 * and writing recomputes the last column from the count.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Numbers of neighbouring cells of a row: the row, the first column, an XF index and an RK
	/// number per cell, then the last column.
	/// </summary>
	internal class MulRKRecord : WorksheetLevelRecord
	{
		private ushort _row;
		private ushort _firstColumn;
		private readonly List<KeyValuePair<ushort, RKNumber>> _cells = new List<KeyValuePair<ushort, RKNumber>>();

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MulRk; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_row = context.ReadUInt16();
			_firstColumn = context.ReadUInt16();
			// Each cell takes 6 bytes, and the row, first column and last column take 6 more, so a
			// 24-byte record holds (24 - 6) / 6 = 3 cells.
			for (int i = 0; i < (length - 6) / 6; i++)
			{
				ushort xf = context.ReadUInt16();
				var value = new RKNumber();
				value.Read(context.Reader);
				_cells.Add(new KeyValuePair<ushort, RKNumber>(xf, value));
			}
			context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_row);
			context.Write(_firstColumn);
			foreach (var cell in _cells)
			{
				context.Write(cell.Key);
				cell.Value.Write(context.Writer);
			}
			// The last column is the first column plus the count minus one: first column 2 with 3
			// cells writes 4.
			context.Write((ushort)(_firstColumn + _cells.Count - 1));
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			for (int i = 0; i < _cells.Count; i++)
			{
				Cell cell = context.Worksheet.EnsurePromotedCell(_row, _firstColumn + i);
				cell.SetFormattingRecordUnsafe(context.WorkbookContext.GetCellFormattingRecord(_cells[i].Key));
				cell.setRawValue((double)_cells[i].Value);
			}
		}
	}
}
