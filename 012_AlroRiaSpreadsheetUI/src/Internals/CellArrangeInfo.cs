using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Where one cell is drawn: its rectangle, and the horizontal span its text may overflow into
	/// (the cell itself plus the empty neighbours it can spill over).
	/// </summary>
	internal class CellArrangeInfo
	{
		/// <summary>
		/// A horizontal span, from Min to Max.
		/// </summary>
		internal struct Span
		{
			public Span(double min, double max)
			{
				Min = min;
				Max = max;
			}

			public double Min { get; private set; }
			public double Max { get; private set; }
			public double Width { get { return Max - Min; } }
		}

		public CellArrangeInfo(Cell cell, Rect cellRect, Span maxBoundsWithOverflow)
		{
			Cell = cell;
			CellRect = cellRect;
			MaxBoundsWithOverflow = maxBoundsWithOverflow;
		}

		public Cell Cell { get; private set; }
		public Rect CellRect { get; private set; }
		public Span MaxBoundsWithOverflow { get; private set; }

		public Point CellOrigin { get { return CellRect.TopLeft; } }
		public double CellWidth { get { return CellRect.Width; } }
		public double CellHeight { get { return CellRect.Height; } }

		/// <summary>
		/// True when text of the size would go past the overflow span or below the cell.
		/// </summary>
		public bool NeedsClip(Size textSize)
		{
			return textSize.Width > MaxBoundsWithOverflow.Width || textSize.Height > CellHeight;
		}
	}
}
