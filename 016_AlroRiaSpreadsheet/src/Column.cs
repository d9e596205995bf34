using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	public sealed class Column : Dimension
	{
		/// <summary>
		/// Device independent units per character of column width.
		/// </summary>
		internal const double UnitsPerCharacter = 7;

		private double? _characterWidth;

		internal Column(Worksheet worksheet, int index)
			: base(worksheet, index)
		{
		}

		/// <summary>
		/// The cell of this column in the given row.
		/// </summary>
		public Cell this[int row]
		{
			get { return Worksheet[row, Index]; }
		}

		public override string Label
		{
			get { return CellAddress.GetColumnLabel(Index); }
		}

		/// <summary>
		/// The width in characters set for this column; null for the worksheet's default width.
		/// </summary>
		public double? CharacterWidth
		{
			get { return _characterWidth; }
			set
			{
				double? old = _characterWidth;
				Worksheet.Workbook.AddUndo(() => CharacterWidth = old);
				_characterWidth = value;
				Worksheet.Columns.OnSizeChanged(this);
				OnLayoutChanged("Width");
			}
		}

		/// <summary>
		/// The width in characters, the sheet's default when none is set.
		/// </summary>
		public double ActualCharacterWidth
		{
			get { return _characterWidth ?? Worksheet.DefaultCharacterWidth; }
		}

		/// <summary>
		/// The width in pixels.
		/// </summary>
		public double Width
		{
			get { return ActualWidth; }
			set { CharacterWidth = Math.Max(0, value) / UnitsPerCharacter; }
		}

		/// <summary>
		/// Takes the width of the longest text shown in the column, or the default width for an
		/// empty column.
		/// </summary>
		public void AutoFit()
		{
			int longest = GetCells().Select(c => c.Text ?? "").DefaultIfEmpty("").Max(t => t.Length);
			CharacterWidth = longest == 0 ? (double?)null : longest + 1;
		}

		public static bool ValidIndex(int index)
		{
			return index >= 0 && index <= CellAddress.MaxColumnIndex;
		}

		/// <summary>
		/// Whether the column has a width of its own or formatting of its own.
		/// </summary>
		public bool IsCustom
		{
			get { return _characterWidth.HasValue || FormattingRecord != null || !IsVisible; }
		}

		public double ActualWidth
		{
			get { return ActualSize; }
		}

		public override double ActualSize
		{
			get { return IsVisible ? ActualCharacterWidth * UnitsPerCharacter : 0; }
		}

		public override double Offset
		{
			get { return Worksheet.Columns.GetOffset(Index); }
		}

		protected override DimensionGroup RootGroup
		{
			get { return Worksheet.RootColumnGroup; }
		}

		public override IEnumerable<Cell> GetCells()
		{
			return Worksheet.Cells.NonVolatileCells.Where(c => c.Address.Column == Index).OrderBy(c => c.Address.Row);
		}
	}
}
