using System.Windows;

namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// A drawing moved and sized with its cells: from an offset in the top-left cell to an offset
	/// in the bottom-right one.
	/// </summary>
	public class TwoCellAnchor : Anchor
	{
		private Point _toOffset;

		public TwoCellAnchor(Worksheet worksheet)
			: base(worksheet)
		{
		}

		public CellAddress SecondCell { get; set; }

		/// <summary>
		/// The offset of the bottom-right corner in the second cell.
		/// </summary>
		public void SetToOffset(Point offset)
		{
			_toOffset = offset;
		}

		public override double ActualWidth
		{
			get { return Worksheet.Columns[SecondCell.Column].Offset + _toOffset.X - Worksheet.Columns[Cell.Column].Offset - ColumnOffset; }
			set { _toOffset.X = Worksheet.Columns[Cell.Column].Offset + ColumnOffset + value - Worksheet.Columns[SecondCell.Column].Offset; }
		}

		public override double ActualHeight
		{
			get { return Worksheet.Rows[SecondCell.Row].Offset + _toOffset.Y - Worksheet.Rows[Cell.Row].Offset - RowOffset; }
			set { _toOffset.Y = Worksheet.Rows[Cell.Row].Offset + RowOffset + value - Worksheet.Rows[SecondCell.Row].Offset; }
		}
	}
}
