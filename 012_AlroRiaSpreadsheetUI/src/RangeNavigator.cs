namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Where the keyboard moves the active cell and the selection: one visible cell at a time, or
	/// to the edge of the block of filled cells (Ctrl+arrow).
	/// </summary>
	internal static class RangeNavigator
	{
		/// <summary>
		/// The next visible cell in the direction, or block-wise the edge of the next filled block;
		/// null at the edge of the sheet.
		/// </summary>
		public static Cell GetVisibleNeighbor(Cell cell, NavigationDirection direction, BlockNavigationMode mode)
		{
			Cell next = Step(cell, direction);
			if (next == null || mode != BlockNavigationMode.BlockWise)
				return next;
			// From a filled cell into a filled cell: go to the last filled one; otherwise go to the
			// next filled cell, or to the edge when there is none.
			bool fillRun = !cell.IsEmpty && !next.IsEmpty;
			for (Cell after = Step(next, direction); after != null; after = Step(next, direction))
			{
				if (fillRun ? after.IsEmpty : !next.IsEmpty)
					break;
				next = after;
			}
			return next;
		}

		private static Cell Step(Cell cell, NavigationDirection direction)
		{
			Cell next = cell;
			do
			{
				Cell neighbor = next.GetNeighbor(direction);
				if (neighbor == next)
					return null;
				next = neighbor;
			}
			while (!next.IsVisible);
			return next;
		}

		/// <summary>
		/// The corner of the selection opposite the active cell.
		/// </summary>
		public static CellAddress GetOpposite(Range selection, CellAddress active)
		{
			RangeAddress a = selection.Address;
			return new CellAddress(active.Row == a.TopLeft.Row ? a.BottomRight.Row : a.TopLeft.Row,
				active.Column == a.TopLeft.Column ? a.BottomRight.Column : a.TopLeft.Column);
		}

		/// <summary>
		/// The selection grown or shrunk by moving its corner opposite the active cell; moved is
		/// where that corner went. Whole rows stay whole rows, whole columns whole columns.
		/// </summary>
		public static Range GetSelectedRange(Range selection, Cell active, BlockNavigationMode mode, NavigationDirection direction, out CellAddress moved)
		{
			Worksheet worksheet = selection.Worksheet;
			Cell corner = worksheet[GetOpposite(selection, active.Address)];
			Cell next = GetVisibleNeighbor(corner, direction, mode) ?? corner;
			moved = next.Address;
			if (selection is FullRowRange)
				return new FullRowRange(active.Row, next.Row);
			if (selection is FullColumnRange)
				return new FullColumnRange(active.Column, next.Column);
			return CellsRange.Create(worksheet, new RangeAddress(active.Address, moved));
		}
	}
}
