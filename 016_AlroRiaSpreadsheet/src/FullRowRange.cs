/*
 * Stands for whole rows of one worksheet, from FirstRow to LastRow. The constructor orders the two
 * ends by index, so Address, Label and ToReference can rely on FirstRow never having the higher
 * index.
 */
using System;
using System.Collections.Generic;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	public class FullRowRange : FullRange
	{
		public FullRowRange(Row row)
			: this(row, row)
		{
		}

		/// <summary>
		/// The rows from one to the other, in either order.
		/// </summary>
		public FullRowRange(Row first, Row last)
			: base(first.Worksheet)
		{
			// Given the row of index 5 and then that of index 1, FirstRow becomes index 1 and
			// LastRow index 5.
			FirstRow = first.Index <= last.Index ? first : last;
			LastRow = first.Index <= last.Index ? last : first;
		}

		public Row FirstRow { get; private set; }
		public Row LastRow { get; private set; }

		public override RangeAddress Address
		{
			// The address runs from column 0 to CellAddress.MaxColumnIndex, so it covers every
			// column of those rows.
			get { return new RangeAddress(new CellAddress(FirstRow.Index, 0), new CellAddress(LastRow.Index, CellAddress.MaxColumnIndex)); }
		}

		/// <summary>
		/// "2:4".
		/// </summary>
		public IEnumerable<Row> GetDimensions()
		{
			return GetRows();
		}

		public override string Label
		{
			get { return FirstRow.Label + ":" + LastRow.Label; }
		}

		public override RangeReference ToReference()
		{
			return new FullRowRangeReference(new AnchoredRowReference(FirstRow, true), new AnchoredRowReference(LastRow, true));
		}
	}
}
