using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	public sealed class Row : Dimension
	{
		private double? _height;

		internal Row(Worksheet worksheet, int index)
			: base(worksheet, index)
		{
		}

		/// <summary>
		/// The cell of this row in the given column.
		/// </summary>
		public Cell this[int column]
		{
			get { return Worksheet[Index, column]; }
		}

		public override string Label
		{
			get { return (Index + 1).ToString(); }
		}

		/// <summary>
		/// The height in points set for this row; null for the worksheet's default height.
		/// </summary>
		public double? Height
		{
			get { return _height; }
			set
			{
				if (_height == value)
					return;
				double? old = _height;
				Worksheet.Workbook.AddUndo(() => Height = old);
				_height = value;
				Worksheet.Rows.OnSizeChanged(this);
				OnLayoutChanged("Height");
			}
		}

		/// <summary>
		/// Whether the height was set rather than taken from the default.
		/// </summary>
		public bool CustomHeight
		{
			get { return _height.HasValue; }
		}

		/// <summary>
		/// Goes back to the default height, which fits one line of text.
		/// </summary>
		public void AutoFit()
		{
			Height = null;
		}

		public double BottomOffset
		{
			get { return Offset + ActualHeight; }
		}

		public static bool ValidIndex(int index)
		{
			return index >= 0 && index <= CellAddress.MaxRowIndex;
		}

		/// <summary>
		/// Whether the row has a height of its own or formatting of its own.
		/// </summary>
		public bool IsCustom
		{
			get { return _height.HasValue || FormattingRecord != null || !IsVisible; }
		}

		/// <summary>
		/// The first and the one-past-last column holding cells, as a file gives them, until the
		/// cells themselves are known.
		/// </summary>
		public void AdviseMinMax(int firstColumn, int lastColumn)
		{
			FirstColumnHint = firstColumn;
			LastColumnHint = lastColumn;
		}

		internal int FirstColumnHint { get; private set; }
		internal int LastColumnHint { get; private set; }

		public double ActualHeight
		{
			get { return ActualSize; }
		}

		/// <summary>
		/// Nothing for a hidden row, so the rows below it move up.
		/// </summary>
		public override double ActualSize
		{
			get { return IsVisible ? (_height ?? Worksheet.DefaultRowHeight) * 96 / 72 : 0; }
		}

		public override double Offset
		{
			get { return Worksheet.Rows.GetOffset(Index); }
		}

		protected override DimensionGroup RootGroup
		{
			get { return Worksheet.RootRowGroup; }
		}

		public override IEnumerable<Cell> GetCells()
		{
			return Worksheet.Cells.NonVolatileCells.Where(c => c.Address.Row == Index).OrderBy(c => c.Address.Column);
		}

		public int CellCount
		{
			get { return GetCells().Count(); }
		}
	}
}
