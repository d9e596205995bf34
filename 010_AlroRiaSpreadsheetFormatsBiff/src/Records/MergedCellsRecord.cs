/*
 * Keeps merged-cell rectangles as Ref8U items: built from cells with spans when writing, or read
 * from a count-prefixed list, then written back the same way. Apply turns each rectangle back into
 * a span on its top-left cell.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Merged cells: a count, then the rectangle of each as a Ref8U. Reading merges them.
	/// </summary>
	internal class MergedCellsRecord : WorksheetLevelRecord
	{
		private readonly List<Ref8U> _refs = new List<Ref8U>();

		public MergedCellsRecord()
		{
		}

		/// <summary>
		/// The top-left cells of the merged cells.
		/// </summary>
		public MergedCellsRecord(IEnumerable<Cell> cells)
		{
			// The bottom-right corner is inclusive, hence the minus one: a cell at row 2, column 3
			// spanning 2 rows and 3 columns gives (3, 5).
			foreach (Cell cell in cells)
				_refs.Add((Ref8U)new RangeAddress(cell.Address, new CellAddress(cell.Address.Row + cell.RowSpan - 1, cell.Address.Column + cell.ColumnSpan - 1)));
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MergeCells; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			int count = context.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				var item = new Ref8U();
				item.Read(context);
				_refs.Add(item);
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			// The count is 16-bit, so the list is cast to ushort.
			context.Write((ushort)_refs.Count);
			foreach (Ref8U item in _refs)
				item.Write(context.Writer);
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			foreach (Ref8U item in _refs)
			{
				var address = (RangeAddress)item;
				// Only the top-left cell receives the span.
				context.Worksheet[address.TopLeft].SetSpan(address.RowSpan, address.ColumnSpan);
			}
		}
	}
}
