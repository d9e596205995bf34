using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Cells of a worksheet made of one or more rectangular areas.
	/// </summary>
	public abstract class Range : IRange
	{
		public abstract Worksheet Worksheet { get; }

		/// <summary>
		/// The rectangle of the range; for several areas, that of the first.
		/// </summary>
		public abstract RangeAddress Address { get; }

		/// <summary>
		/// The single-area ranges this range is made of.
		/// </summary>
		public abstract IEnumerable<SimpleRange> GetSimpleRanges();

		/// <summary>
		/// A reference to these cells that stays on them (absolute).
		/// </summary>
		public abstract RangeReference ToReference();

		public Cell TopLeftCell { get { return Worksheet[Address.TopLeft]; } }
		public Cell FirstCell { get { return TopLeftCell; } }
		public Cell BottomRight { get { return Worksheet[Address.BottomRight]; } }
		public int RowSpan { get { return Address.RowSpan; } }

		/// <summary>
		/// The zero-based row and column of the top-left cell.
		/// </summary>
		public int Row { get { return Address.TopLeft.Row; } }
		public int Column { get { return Address.TopLeft.Column; } }

		/// <summary>
		/// The range of the address; with allowFullRanges, an address of whole rows or whole
		/// columns gives a full row or column range.
		/// </summary>
		public static SimpleRange Create(Worksheet worksheet, RangeAddress address, bool allowFullRanges)
		{
			if (allowFullRanges && address.TopLeft.Column == 0 && address.BottomRight.Column == CellAddress.MaxColumnIndex)
				return new FullRowRange(worksheet.Rows[address.TopLeft.Row], worksheet.Rows[address.BottomRight.Row]);
			if (allowFullRanges && address.TopLeft.Row == 0 && address.BottomRight.Row == CellAddress.MaxRowIndex)
				return new FullColumnRange(worksheet.Columns[address.TopLeft.Column], worksheet.Columns[address.BottomRight.Column]);
			return CellsRange.Create(worksheet, address);
		}
		public int ColumnSpan { get { return Address.ColumnSpan; } }

		/// <summary>
		/// The A1 text of the areas, comma separated: "A1:B2,D4".
		/// </summary>
		public virtual string Label
		{
			get { return string.Join(",", GetSimpleRanges().Select(r => r.Address.Label).ToArray()); }
		}

		/// <summary>
		/// The label preceded by the sheet name: "Sheet1!A1:B2".
		/// </summary>
		public string FullLabel
		{
			get { return ReferenceText.QuoteSheetName(Worksheet.Name) + "!" + Label; }
		}

		/// <summary>
		/// The cell at a zero-based offset from the top-left cell; offsets may point outside.
		/// </summary>
		public Cell this[int row, int column]
		{
			get { return Worksheet[Address.TopLeft.Row + row, Address.TopLeft.Column + column]; }
		}

		public bool Contains(Cell cell)
		{
			return cell.Worksheet == Worksheet && ContainsAddress(cell.Address);
		}

		public bool Contains(CellAddress address)
		{
			return ContainsAddress(address);
		}

		/// <summary>
		/// Whether every area of the other range lies within one area of this range.
		/// </summary>
		public bool Contains(Range range)
		{
			return range.Worksheet == Worksheet && range.GetSimpleRanges().All(r => GetSimpleRanges()
				.Any(s => s.Address.Contains(r.Address.TopLeft) && s.Address.Contains(r.Address.BottomRight)));
		}

		/// <summary>
		/// Whether the whole column is in the range.
		/// </summary>
		public bool Contains(Column column)
		{
			return column.Worksheet == Worksheet && ContainsColumn(column);
		}

		public bool ContainsAddress(CellAddress address)
		{
			return GetSimpleRanges().Any(r => r.Address.Contains(address));
		}

		public IEnumerable<Cell> GetAllCells()
		{
			foreach (SimpleRange range in GetSimpleRanges())
			{
				RangeAddress a = range.Address;
				for (int row = a.TopLeft.Row; row <= a.BottomRight.Row; row++)
					for (int column = a.TopLeft.Column; column <= a.BottomRight.Column; column++)
						yield return Worksheet[row, column];
			}
		}

		/// <summary>
		/// The cells holding a value, a formula or a comment, area by area, each by row then column.
		/// </summary>
		public IEnumerable<Cell> GetNonEmptyCells()
		{
			return GetSimpleRanges().SelectMany(r => Worksheet.Cells.GetNonEmptyCells(r.Address));
		}

		/// <summary>
		/// Enters a formula calling the function (SUM by default in the callers) on the numbers
		/// next to the range. For one cell: the block of numbers right above it, or else right to
		/// its left; nothing is entered when there is neither. For several cells, column by column
		/// where the column holds numbers: into its last cell when that one is empty, summing the
		/// cells above it in the range, otherwise into the cell just below the range.
		/// </summary>
		public void AutoSum(string functionName)
		{
			RangeAddress a = Address;
			if (a.RowSpan == 1 && a.ColumnSpan == 1)
			{
				Cell cell = TopLeftCell;
				RangeAddress? block = FindNumberBlock(cell, -1, 0) ?? FindNumberBlock(cell, 0, -1);
				if (block.HasValue)
					cell.Formula = "=" + functionName + "(" + block.Value.Label + ")";
				return;
			}
			for (int column = a.TopLeft.Column; column <= a.BottomRight.Column; column++)
			{
				int numbers = 0;
				for (int row = a.TopLeft.Row; row <= a.BottomRight.Row; row++)
					if (IsNumber(Worksheet.Cells.GetNonVolatileCell(new CellAddress(row, column))))
						numbers++;
				if (numbers == 0)
					continue;
				Cell last = Worksheet[a.BottomRight.Row, column];
				if (last.IsEmpty)
					last.Formula = "=" + functionName + "(" + new RangeAddress(new CellAddress(a.TopLeft.Row, column), new CellAddress(a.BottomRight.Row - 1, column)).Label + ")";
				else
					Worksheet[a.BottomRight.Row + 1, column].Formula = "=" + functionName + "(" + new RangeAddress(new CellAddress(a.TopLeft.Row, column), last.Address).Label + ")";
			}
		}

		private static bool IsNumber(Cell cell)
		{
			return cell != null && (cell.Value is double || cell.Value is System.DateTime);
		}

		/// <summary>
		/// The run of number cells starting next to the cell in the given direction.
		/// </summary>
		private static RangeAddress? FindNumberBlock(Cell cell, int rowStep, int columnStep)
		{
			CellAddress start = cell.Address + new CellRelativeAddress(rowStep, columnStep);
			CellAddress end = start;
			while (end.Row >= 0 && end.Column >= 0 && IsNumber(cell.Worksheet.Cells.GetNonVolatileCell(end)))
				end = end + new CellRelativeAddress(rowStep, columnStep);
			if (end == start)
				return null;
			return new RangeAddress(start, end + new CellRelativeAddress(-rowStep, -columnStep));
		}

		#region Shape

		/// <summary>
		/// The number of cells.
		/// </summary>
		public long Surface
		{
			get { return GetSimpleRanges().Sum(r => (long)r.RowSpan * r.ColumnSpan); }
		}

		public bool IsFullRow { get { return Address.IsFullRow; } }
		public bool IsFullColumn { get { return Address.IsFullColumn; } }

		/// <summary>
		/// The cells of both ranges, as one range of the areas of a then those of b.
		/// </summary>
		public static Range Union(Range a, Range b)
		{
			return new CompositeRange(a.GetSimpleRanges().Concat(b.GetSimpleRanges()));
		}

		public static bool Intersects(Range a, Range b)
		{
			return a.Worksheet == b.Worksheet && a.GetSimpleRanges().Any(x => b.GetSimpleRanges().Any(y => x.Address.Intersects(y.Address)));
		}

		/// <summary>
		/// The same cells moved by the offset, on the given worksheet.
		/// </summary>
		public Range Projected(Worksheet worksheet, CellRelativeAddress offset)
		{
			var ranges = GetSimpleRanges().Select(r => r.ProjectedSimple(worksheet, offset)).ToList();
			return ranges.Count == 1 ? (Range)ranges[0] : new CompositeRange(ranges);
		}

		/// <summary>
		/// The whole rows, or columns, of the range.
		/// </summary>
		public FullRowRange ToFullRowRange()
		{
			return new FullRowRange(Worksheet.Rows[Address.TopLeft.Row], Worksheet.Rows[Address.BottomRight.Row]);
		}

		public FullColumnRange ToFullColumnRange()
		{
			return new FullColumnRange(Worksheet.Columns[Address.TopLeft.Column], Worksheet.Columns[Address.BottomRight.Column]);
		}

		public IEnumerable<Row> GetRows()
		{
			return GetSimpleRanges().SelectMany(r => Enumerable.Range(r.Address.TopLeft.Row, r.RowSpan)).Distinct().OrderBy(i => i).Select(i => Worksheet.Rows[i]);
		}

		public IEnumerable<Column> GetColumns()
		{
			return GetSimpleRanges().SelectMany(r => Enumerable.Range(r.Address.TopLeft.Column, r.ColumnSpan)).Distinct().OrderBy(i => i).Select(i => Worksheet.Columns[i]);
		}

		/// <summary>
		/// Whether the whole column is selected.
		/// </summary>
		public bool ContainsColumn(Column column)
		{
			return GetSimpleRanges().Any(r => r.Address.IsFullColumn && r.Address.TopLeft.Column <= column.Index && column.Index <= r.Address.BottomRight.Column);
		}

		public void SetColumnsWidth(double width)
		{
			foreach (Column column in GetColumns())
				column.Width = width;
		}

		/// <summary>
		/// The range with the whole column in place of it (None), added to it or taken out of it.
		/// </summary>
		public Range MergeColumn(Column column, MergeType type)
		{
			var full = new FullColumnRange(column);
			switch (type)
			{
				case MergeType.Add:
					return new CompositeRange(GetSimpleRanges().Concat(new[] { full }));
				case MergeType.Subtract:
					var rest = GetSimpleRanges().Where(r => !(r is FullColumnRange && r.Address.TopLeft.Column == column.Index && r.ColumnSpan == 1)).ToList();
					return rest.Count == 0 ? (Range)full : rest.Count == 1 ? rest[0] : new CompositeRange(rest);
				default:
					return full;
			}
		}

		/// <summary>
		/// Each row (or column) of the range with the following ones, in slices as Extensibility
		/// asks for them.
		/// </summary>
		public IEnumerable<Range> GetRowRanges(RangeType type)
		{
			return Enumerable.Range(0, RowSpan).Select(i => (Range)GetRowRange(i, type));
		}

		public IEnumerable<Range> GetColumnRanges(RangeType type)
		{
			return Enumerable.Range(0, ColumnSpan).Select(i => (Range)GetColumnRange(i, type));
		}

		/// <summary>
		/// The cell after the given one in the range, row by row (backwards for RightToLeft),
		/// from the last cell back to the first.
		/// </summary>
		public Cell GetNextCell(Cell cell, CellNavigationDirection direction = CellNavigationDirection.LeftToRight)
		{
			var cells = GetAllCells().ToList();
			int index = cells.IndexOf(cell);
			int step = direction == CellNavigationDirection.LeftToRight ? 1 : -1;
			return cells[((index < 0 ? 0 : index + step) + cells.Count) % cells.Count];
		}

		/// <summary>
		/// Reorders the rows (or the columns) of the range by the comparison, with the contents
		/// and formatting of their cells; those the comparison finds equal keep their order.
		/// </summary>
		public void Sort(Comparison<PartialRowOrColumnRange> comparison, RowOrColumn rowOrColumn)
		{
			RangeAddress a = Address;
			bool byRow = rowOrColumn == RowOrColumn.Row;
			int count = byRow ? a.RowSpan : a.ColumnSpan, length = byRow ? a.ColumnSpan : a.RowSpan;
			var slices = Enumerable.Range(0, count).Select(i => new PartialRowOrColumnRange(Enumerable.Range(0, length)
				.Select(j => byRow ? this[i, j] : this[j, i]).ToList())).ToList();
			var sorted = slices.OrderBy(s => s, Comparer<PartialRowOrColumnRange>.Create(comparison)).ToList();
			var contents = sorted.Select(s => s.Cells.Select(c => new CellContent(c)).ToList()).ToList();
			using (Worksheet.Workbook.CreateUndoScope("Sort"))
				for (int i = 0; i < count; i++)
					for (int j = 0; j < length; j++)
						contents[i][j].ApplyTo(slices[i].Cells[j]);
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Changes the formatting of every cell of the range, and of its whole rows or columns, as
		/// one undo step.
		/// </summary>
		public void ChangeFormatting(Action<CellFormattingRecord> change)
		{
			using (Worksheet.CreateUndoScope("Format"))
				foreach (SimpleRange range in GetSimpleRanges())
				{
					IEnumerable<Cell> cells;
					if (range is FullRowRange || range is FullColumnRange)
					{
						IEnumerable<Dimension> dimensions = range is FullRowRange ? range.GetRows().Cast<Dimension>() : range.GetColumns();
						foreach (Dimension dimension in dimensions)
							dimension.SetFormattingRecord(Changed(dimension.FormattingRecord, change));
						cells = Worksheet.GetCells().Where(c => range.Address.Contains(c.Address)).ToList();
					}
					else
						cells = range.GetAllCells();
					foreach (Cell cell in cells)
						cell.SetFormattingRecordSafe(Changed(cell.FormattingRecord ?? cell.Row.FormattingRecord ?? cell.Column.FormattingRecord, change));
				}
			Worksheet.OnCellBordersOrBackgroundChanged();
		}

		private static CellFormattingRecord Changed(CellFormattingRecord record, Action<CellFormattingRecord> change)
		{
			var result = new CellFormattingRecord();
			if (record != null)
				result.CopyFrom(record);
			change(result);
			return result;
		}

		private static void ChangeFont(CellFormattingRecord record, Action<Font> change)
		{
			Font font = record.Font != null ? record.Font.Clone() : new Font();
			change(font);
			font.Freeze();
			record.Font = font;
		}

		/// <summary>
		/// Sets a property of the formatting of the cells.
		/// </summary>
		public void SetCellValue(CellProperty property, object value)
		{
			if (property == CellProperty.ForceFormulaRecalculation)
			{
				Workbook.Recalculate(GetNonEmptyCells().Where(c => c.Expression != null).ToList());
				return;
			}
			ChangeFormatting(r => SetValue(r, property, value));
		}

		private static void SetValue(CellFormattingRecord r, CellProperty property, object value)
		{
			switch (property)
			{
				case CellProperty.Format: r.Format = (Format)value; break;
				case CellProperty.HorizontalAlignment: r.HorizontalAlignment = (HorizontalCellAlignment?)value; break;
				case CellProperty.VerticalAlignment: r.VerticalAlignment = value == null ? VerticalCellAlignment.Bottom : (VerticalCellAlignment)value; break;
				case CellProperty.WrapText: r.TextWrapping = true.Equals(value) ? TextWrapping.Wrap : TextWrapping.NoWrap; break;
				case CellProperty.Locked: r.IsLocked = !false.Equals(value); break;
				case CellProperty.Hidden: r.IsHidden = true.Equals(value); break;
				case CellProperty.BackgroundFill: r.Background = (Fill)value; break;
				case CellProperty.Foreground: r.Foreground = (SpreadsheetColor)value; break;
				case CellProperty.FontFamily: ChangeFont(r, f => { f.FontFamily = (FontFamily)value; f.Name = value == null ? null : ((FontFamily)value).Source; }); break;
				case CellProperty.FontSize: ChangeFont(r, f => f.Size = Convert.ToDouble(value)); break;
				case CellProperty.FontBold: ChangeFont(r, f => f.FontWeight = true.Equals(value) ? FontWeights.Bold : FontWeights.Normal); break;
				case CellProperty.FontItalic: ChangeFont(r, f => f.FontStyle = true.Equals(value) ? FontStyles.Italic : FontStyles.Normal); break;
				case CellProperty.FontUnderline: ChangeFont(r, f => f.Underline = value == null ? UnderlineType.None : (UnderlineType)value); break;
				case CellProperty.FontForeColor: ChangeFont(r, f => f.Foreground = (SpreadsheetColor)value); break;
				default: throw new NotSupportedException(property.ToString());
			}
		}

		/// <summary>
		/// Puts a property back to its default.
		/// </summary>
		public void ClearCellValue(CellProperty property)
		{
			if (property != CellProperty.ForceFormulaRecalculation)
				SetCellValue(property, GetValue(new CellFormattingRecord(), property));
		}

		/// <summary>
		/// The value of a property for the first cell.
		/// </summary>
		public object GetFirstCellValue(CellProperty property)
		{
			Cell first = FirstCell;
			return GetValue(first.FormattingRecord ?? first.Row.FormattingRecord ?? first.Column.FormattingRecord ?? new CellFormattingRecord(), property);
		}

		private static object GetValue(FormattingRecord r, CellProperty property)
		{
			Font font = r.Font ?? new Font();
			switch (property)
			{
				case CellProperty.Format: return r.Format;
				case CellProperty.HorizontalAlignment: return r.HorizontalAlignment;
				case CellProperty.VerticalAlignment: return r.VerticalAlignment;
				case CellProperty.WrapText: return r.TextWrapping != TextWrapping.NoWrap;
				case CellProperty.Locked: return r.IsLocked;
				case CellProperty.Hidden: return r.IsHidden;
				case CellProperty.BackgroundFill: return r.Background;
				case CellProperty.Foreground: return r.Foreground;
				case CellProperty.FontFamily: return font.FontFamily;
				case CellProperty.FontSize: return font.Size;
				case CellProperty.FontBold: return font.FontWeight.ToOpenTypeWeight() >= FontWeights.Bold.ToOpenTypeWeight();
				case CellProperty.FontItalic: return font.FontStyle == FontStyles.Italic;
				case CellProperty.FontUnderline: return font.Underline;
				case CellProperty.FontForeColor: return font.Foreground;
				default: return null;
			}
		}

		/// <summary>
		/// Switches a property on or off for all the cells, after the first cell: bold, italic,
		/// wrapping and locking; a single underline on or off.
		/// </summary>
		public void ToggleCellValue(CellProperty property)
		{
			object value = GetFirstCellValue(property);
			if (property == CellProperty.FontUnderline)
				SetCellValue(property, (UnderlineType)value == UnderlineType.None ? UnderlineType.Single : UnderlineType.None);
			else
				SetCellValue(property, !(bool)value);
		}

		public double FontSize
		{
			get { return (double)GetFirstCellValue(CellProperty.FontSize); }
			set { SetCellValue(CellProperty.FontSize, value); }
		}

		public Fill Background
		{
			get { return (Fill)GetFirstCellValue(CellProperty.BackgroundFill); }
			set { SetCellValue(CellProperty.BackgroundFill, value); }
		}

		/// <summary>
		/// Whether the cells are locked: null when some are and some are not.
		/// </summary>
		public bool? IsLocked
		{
			get { return AllOrNone(r => r.IsLocked); }
			set { SetCellValue(CellProperty.Locked, value ?? true); }
		}

		/// <summary>
		/// Whether the formulas of the cells are hidden on a protected sheet: null when mixed.
		/// </summary>
		public bool? IsHidden
		{
			get { return AllOrNone(r => r.IsHidden); }
			set { SetCellValue(CellProperty.Hidden, value ?? false); }
		}

		private bool? AllOrNone(Func<FormattingRecord, bool> property)
		{
			var values = GetAllCells().Take(10000).Select(c => property(c.FormattingRecord ?? (FormattingRecord)new CellFormattingRecord())).Distinct().ToList();
			return values.Count == 1 ? values[0] : (bool?)null;
		}

		public CellFormattingRecord GetFormattingRecord()
		{
			return FirstCell.FormattingRecord;
		}

		public void SetStyle(CellStyle style)
		{
			ChangeFormatting(r =>
			{
				r.CopyFrom(style.Record ?? new StyleFormattingRecord());
				r.SetParent(style.Record);
			});
		}

		public void IncreaseIndentation()
		{
			ChangeFormatting(r => { r.Indentation = Math.Min(r.Indentation + 1, 15); if (r.HorizontalAlignment == null) r.HorizontalAlignment = HorizontalCellAlignment.Left; });
		}

		public void DecreaseIndentation()
		{
			ChangeFormatting(r => r.Indentation = Math.Max(r.Indentation - 1, 0));
		}

		/// <summary>
		/// Shows one more (or one less) decimal, after the format of the first cell; a general
		/// format starts from the decimals its value shows.
		/// </summary>
		public void IncreaseDecimal()
		{
			SetCellValue(CellProperty.Format, Format.Parse(ChangeDecimals(DecimalCode(), 1)));
		}

		public void DecreaseDecimal()
		{
			SetCellValue(CellProperty.Format, Format.Parse(ChangeDecimals(DecimalCode(), -1)));
		}

		private string DecimalCode()
		{
			Format format = FirstCell.Format;
			if (format != null && !(format is GeneralFormat))
				return format.Code;
			string text = FirstCell.Value is double ? ((double)FirstCell.Value).ToString(CultureInfo.InvariantCulture) : "";
			int dot = text.IndexOf('.');
			return dot < 0 ? "0" : "0." + new string('0', text.Length - dot - 1);
		}

		private static string ChangeDecimals(string code, int change)
		{
			string section = code.Split(';')[0];
			int dot = section.IndexOf('.');
			int last = section.LastIndexOfAny(new[] { '0', '#' });
			if (change > 0)
				return last < 0 ? code : code.Insert(last + 1, dot < 0 ? ".0" : "0");
			if (dot < 0 || last < dot)
				return code;
			return last == dot + 1 ? code.Remove(dot, 2) : code.Remove(last, 1);
		}

		/// <summary>
		/// Sets a border on edges of the range: its outer edges, or the lines between its cells, as
		/// one undo step.
		/// </summary>
		public void SetBorder(Border border, BorderType type)
		{
			RangeAddress a = Address;
			using (Worksheet.CreateUndoScope("Format"))
				foreach (Cell cell in GetAllCells())
				{
					CellAddress c = cell.Address;
					bool left = c.Column == a.TopLeft.Column ? (type & BorderType.Left) != 0 : (type & BorderType.InsideVertical) != 0;
					bool right = c.Column == a.BottomRight.Column ? (type & BorderType.Right) != 0 : (type & BorderType.InsideVertical) != 0;
					bool top = c.Row == a.TopLeft.Row ? (type & BorderType.Top) != 0 : (type & BorderType.InsideHorizontal) != 0;
					bool bottom = c.Row == a.BottomRight.Row ? (type & BorderType.Bottom) != 0 : (type & BorderType.InsideHorizontal) != 0;
					if (!(left || right || top || bottom))
						continue;
					cell.SetFormattingRecordSafe(Changed(cell.FormattingRecord, r =>
					{
						Borders old = r.Borders ?? new Borders();
						r.Borders = new Borders
						{
							Left = left ? border : old.Left, Right = right ? border : old.Right, Top = top ? border : old.Top, Bottom = bottom ? border : old.Bottom,
							Diagonal = old.Diagonal, DiagonalDown = old.DiagonalDown, DiagonalUp = old.DiagonalUp,
						};
					}));
				}
			Worksheet.OnCellBordersOrBackgroundChanged();
		}

		public void ClearBorders()
		{
			ChangeFormatting(r => r.Borders = null);
		}

		#endregion

		#region Clearing

		/// <summary>
		/// Empties the cells: values and formulas.
		/// </summary>
		public void ClearValues()
		{
			using (Worksheet.CreateUndoScope("Clear"))
				foreach (Cell cell in GetNonEmptyCells().ToList())
					cell.Value = null;
		}

		public void ClearContents()
		{
			ClearValues();
		}

		public void ClearFormats()
		{
			using (Worksheet.CreateUndoScope("Clear"))
				foreach (Cell cell in Worksheet.GetCells().Where(c => c.FormattingRecord != null && ContainsAddress(c.Address)).ToList())
					cell.SetFormattingRecordSafe(null);
			Worksheet.OnCellBordersOrBackgroundChanged();
		}

		public void ClearHyperlinks()
		{
			foreach (Cell cell in Worksheet.GetCells().Where(c => c.Hyperlink != null && ContainsAddress(c.Address)).ToList())
				cell.Hyperlink = null;
		}

		public void ClearComments()
		{
			foreach (Cell cell in Worksheet.GetCells().Where(c => c.Comment != null && ContainsAddress(c.Address)).ToList())
				cell.Comment = null;
		}

		/// <summary>
		/// Empties the cells of everything: contents, formats, comments and links.
		/// </summary>
		public void Clear()
		{
			using (Worksheet.CreateUndoScope("Clear"))
			{
				ClearContents();
				ClearFormats();
				ClearHyperlinks();
				ClearComments();
			}
		}

		#endregion

		#region IRange

		ICell IRange.FirstCell { get { return FirstCell; } }
		ICell IRange.this[int row, int column] { get { return this[row, column]; } }
		IWorksheet IRange.Worksheet { get { return Worksheet; } }
		IEnumerable<ICell> IRange.GetNonEmptyCells() { return GetNonEmptyCells().Where(c => !c.IsEmpty).Cast<ICell>(); }

		public int RowIndex { get { return Address.TopLeft.Row; } }
		public int ColumnIndex { get { return Address.TopLeft.Column; } }
		public int Areas { get { return GetSimpleRanges().Count(); } }

		public IRange GetArea(int areaIndex)
		{
			return GetSimpleRanges().ElementAt(areaIndex);
		}

		/// <summary>
		/// The zero-based row of the range, as wide as the range.
		/// </summary>
		public IRange GetRowRange(int index, RangeType type)
		{
			RangeAddress a = Address;
			return CellsRange.Create(Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row + index, a.TopLeft.Column), new CellAddress(a.TopLeft.Row + index, a.BottomRight.Column)));
		}

		/// <summary>
		/// The zero-based column of the range, as high as the range.
		/// </summary>
		public IRange GetColumnRange(int index, RangeType type)
		{
			RangeAddress a = Address;
			return CellsRange.Create(Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row, a.TopLeft.Column + index), new CellAddress(a.BottomRight.Row, a.TopLeft.Column + index)));
		}

		#endregion

		public override string ToString()
		{
			return FullLabel;
		}
	}
}
