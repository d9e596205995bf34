/*
 * Stands for whole columns of one worksheet, from FirstColumn to LastColumn. The constructor
 * orders the two ends by index, so Address, Label and ToReference can rely on FirstColumn never
 * having the higher index.
 */
using System;
using System.Collections.Generic;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	public class FullColumnRange : FullRange
	{
		public FullColumnRange(Column column)
			: this(column, column)
		{
		}

		/// <summary>
		/// The columns from one to the other, in either order.
		/// </summary>
		public FullColumnRange(Column first, Column last)
			: base(first.Worksheet)
		{
			// Given the column of index 4 and then that of index 2, FirstColumn becomes index 2
			// and LastColumn index 4; with equal indexes each end keeps its own argument.
			FirstColumn = first.Index <= last.Index ? first : last;
			LastColumn = first.Index <= last.Index ? last : first;
		}

		public Column FirstColumn { get; private set; }
		public Column LastColumn { get; private set; }

		public override RangeAddress Address
		{
			// The address runs from row 0 to CellAddress.MaxRowIndex, so it covers every row of
			// those columns.
			get { return new RangeAddress(new CellAddress(0, FirstColumn.Index), new CellAddress(CellAddress.MaxRowIndex, LastColumn.Index)); }
		}

		/// <summary>
		/// "B:D".
		/// </summary>
		public IEnumerable<Column> GetDimensions()
		{
			return GetColumns();
		}

		public override string Label
		{
			get { return FirstColumn.Label + ":" + LastColumn.Label; }
		}

		public override RangeReference ToReference()
		{
			return new FullColumnRangeReference(new AnchoredColumnReference(FirstColumn, true), new AnchoredColumnReference(LastColumn, true));
		}
	}
}
