using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AlroRia.Core;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A cell holds either a constant value or an expression whose result is its value. Under an
	/// automatic calculation mode, a change recomputes the formulas that read the cell.
	/// </summary>
	public sealed class Cell : ICell
	{
		private readonly Worksheet _worksheet;
		private CellAddress _address;
		private object _value;
		private Expression _expression;
		// The ranges the expression reads, worked out when it is set.
		private List<Range> _precedents;
		private bool _calculating;
		private CellFormattingRecord _formattingRecord;
		private int _rowSpan = 1;
		private int _columnSpan = 1;

		internal Cell(Worksheet worksheet, CellAddress address)
		{
			_worksheet = worksheet;
			_address = address;
		}

		public Worksheet Worksheet { get { return _worksheet; } }
		public Workbook Workbook { get { return _worksheet.Workbook; } }
		public CellAddress Address { get { return _address; } }
		public Row Row { get { return _worksheet.Rows[_address.Row]; } }
		public Column Column { get { return _worksheet.Columns[_address.Column]; } }
		public string Label { get { return _address.Label; } }

		/// <summary>
		/// The label preceded by the sheet name: "Sheet1!A1".
		/// </summary>
		public string FullLabel
		{
			get { return ReferenceText.QuoteSheetName(_worksheet.Name) + "!" + Label; }
		}
		/// <summary>
		/// How many rows and columns the cell covers: more than one for the top-left cell of
		/// merged cells.
		/// </summary>
		public int RowSpan { get { return _rowSpan; } }
		public int ColumnSpan { get { return _columnSpan; } }

		public bool HasSpan
		{
			get { return _rowSpan > 1 || _columnSpan > 1; }
		}

		/// <summary>
		/// Merges the cells of the given size starting at this one; 1 and 1 unmerge.
		/// </summary>
		public void SetSpan(int rowSpan, int columnSpan)
		{
			int oldRowSpan = _rowSpan, oldColumnSpan = _columnSpan;
			Workbook.AddUndo(() =>
			{
				SetSpan(oldRowSpan, oldColumnSpan);
				_worksheet.OnLayoutChanged();
			});
			_rowSpan = rowSpan;
			_columnSpan = columnSpan;
		}

		private Comment _comment;

		public Comment Comment
		{
			get { return _comment; }
			set
			{
				if (_comment != null)
					_worksheet.Comments.Remove(_comment);
				_comment = value;
				if (value != null)
				{
					value.Cell = this;
					_worksheet.Comments.Add(value);
				}
				_worksheet.OnCellContentChanged();
			}
		}
		public Hyperlink Hyperlink { get; set; }

		/// <summary>
		/// The formatting of the cell; null to take that of its row or column.
		/// </summary>
		public CellFormattingRecord FormattingRecord
		{
			get { return _formattingRecord; }
		}

		/// <summary>
		/// Sets the formatting as it is, without checking that the style sheet knows it (for
		/// loading).
		/// </summary>
		public void SetFormattingRecordUnsafe(CellFormattingRecord record)
		{
			_formattingRecord = record;
		}

		/// <summary>
		/// Sets the formatting through the style sheet, which keeps one record for equal ones;
		/// null removes it.
		/// </summary>
		public void SetFormattingRecordSafe(CellFormattingRecord record)
		{
			CellFormattingRecord old = _formattingRecord;
			Workbook.AddUndo(() => SetFormattingRecordSafe(old));
			_formattingRecord = record == null ? null : Workbook.StyleSheet.LookupNewCellFormattingRecord(record);
			_worksheet.OnCellBordersOrBackgroundChanged();
		}

		/// <summary>
		/// The number format of the cell, null when its formatting sets none. Setting it keeps the
		/// rest of the formatting.
		/// </summary>
		public Format Format
		{
			get { return _formattingRecord != null ? _formattingRecord.Format : null; }
			set
			{
				var record = new CellFormattingRecord();
				if (_formattingRecord != null)
					record.CopyFrom(_formattingRecord);
				record.Format = value;
				SetFormattingRecordSafe(record);
			}
		}

		/// <summary>
		/// Whether the cell holds nothing worth keeping: no value, formula, formatting, comment,
		/// link or merge.
		/// </summary>
		public bool IsVolatile
		{
			get { return IsEmpty && _formattingRecord == null && Comment == null && Hyperlink == null && !HasSpan; }
		}

		/// <summary>
		/// Sets the value as it is, keeping the expression, without recomputing anything; as a
		/// file gives the last result of a formula.
		/// </summary>
		public void setRawValue(object value)
		{
			_value = Values.Normalize(value);
			IsDirty = false;
		}

		/// <summary>
		/// True while the value waits to be recomputed in a calculation pass.
		/// </summary>
		internal bool IsDirty { get; set; }

		public bool IsEmpty
		{
			get { return _value == null && _expression == null; }
		}

		/// <summary>
		/// Null for an empty cell; a number is held as a double. Setting a value removes the
		/// expression.
		/// </summary>
		public object Value
		{
			get
			{
				EnsureCalculated();
				return _value;
			}
			set
			{
				RecordUndo();
				SetExpression(null);
				_value = Values.Normalize(value);
				OnChanged();
			}
		}

		/// <summary>
		/// The formula of the cell, null when it holds none.
		/// </summary>
		public Expression Expression
		{
			get { return _expression; }
			set
			{
				RecordUndo();
				SetExpression(value);
				if (value == null)
					_value = null;
				else
				{
					IsDirty = true;
					EnsureCalculated();
				}
				OnChanged();
			}
		}

		/// <summary>
		/// The formula text, "=" and the expression, or null without an expression. Text starting
		/// with "=" is parsed into the expression (a malformed one throws ParseException and
		/// leaves the cell as it was); null drops the expression and keeps the value; any other
		/// text is entered as a value: a number, a date or time, TRUE or FALSE, or else the text
		/// itself.
		/// </summary>
		public string Formula
		{
			get { return _expression == null ? null : "=" + _expression.GetText(this); }
			set
			{
				if (value != null && value.StartsWith("=") && value.Length > 1)
				{
					Expression expression = new GenericParser().Parse(value.Substring(1), _worksheet);
					if (Reads(expression, this, this, new HashSet<Cell>()))
						throw new CircularReferenceException(this);
					Expression = expression;
				}
				else if (value == null)
				{
					if (_expression != null)
						Value = Value;
				}
				else
					Value = Values.FromText(value);
			}
		}

		/// <summary>
		/// The value as shown: numbers in general format, TRUE/FALSE, error codes.
		/// </summary>
		public string Text
		{
			get { return Values.ToText(Value); }
		}

		/// <summary>
		/// The formula as the user types it, in the current culture, read as Formula reads it. A
		/// date, time or percentage typed as a value is shown as one, in the same undo step: a date
		/// ShortDate, a time Time (as Insert Current Date and Time give), a percentage Percent; a
		/// date with a time keeps a time format, as the formula bar shows it there.
		/// </summary>
		public string LocalizedFormula
		{
			get { return Formula; }
			set
			{
				using (_worksheet.CreateUndoScope("Typing"))
				{
					Formula = value;
					if (value == null || value.StartsWith("="))
						return;
					if (Value is DateTime)
					{
						DateTime typed = (DateTime)Value;
						bool time = typed.Date == Workbook.DoubleToDateTime(0);
						if (Format == null || Format.Category != (time ? FormatCategory.Time : FormatCategory.Date)
							&& (Format.Category != FormatCategory.Time || typed.TimeOfDay == TimeSpan.Zero))
							Format = time ? AlroRia.Core.Formats.Time : AlroRia.Core.Formats.ShortDate;
					}
					else if (Value is double && value.EndsWith("%") && (Format == null || Format.Category != FormatCategory.Percent))
						Format = AlroRia.Core.Formats.Percent;
				}
			}
		}

		/// <summary>
		/// The value as it is edited: dates and times in the current culture when the cell has a
		/// date or time format (a time format shows a value on the day of serial 0 as a time only)
		/// that can show it, else as Text.
		/// </summary>
		public string FormulaFormattedValue
		{
			get
			{
				object value = Value;
				Format format = Format;
				if ((value is double || value is DateTime) && format != null && (format.Category == FormatCategory.Date || format.Category == FormatCategory.Time) && !IsBeyondDates)
				{
					DateTime dt = value is DateTime ? (DateTime)value : Workbook.DoubleToDateTime((double)value);
					return format.Category == FormatCategory.Time && dt.Date == Workbook.DoubleToDateTime(0) ? dt.ToLongTimeString() : dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString(CultureInfo.CurrentCulture);
				}
				return Text;
			}
		}

		/// <summary>
		/// Whether the value is a number that the cell's date or time format can't show, as no
		/// date reaches it (before 1/1/100 or past the last millisecond of 12/31/9999): it is
		/// drawn and edited as Text.
		/// </summary>
		public bool IsBeyondDates
		{
			get
			{
				object value = Value;
				return value is double && Format != null && (Format.Category == FormatCategory.Date || Format.Category == FormatCategory.Time)
					&& ((double)value > DateTime.MaxValue.ToOADate() || (double)value <= -657435);
			}
		}

		/// <summary>
		/// Whether the user may change the cell: always, unless it is locked on a protected sheet.
		/// </summary>
		public bool CanBeEdited
		{
			get { return !_worksheet.IsProtected() || (_formattingRecord != null && !_formattingRecord.IsLocked); }
		}

		/// <summary>
		/// The table holding the cell; null for none.
		/// </summary>
		public Table Table
		{
			get { return _worksheet.Tables.FirstOrDefault(t => t.Range.Contains(this)); }
		}

		/// <summary>
		/// The data validation whose range holds the cell; null for none.
		/// </summary>
		public DataValidation DataValidation
		{
			get { return _worksheet.DataValidations.FirstOrDefault(v => v.Range != null && v.Range.Contains(this)); }
		}

		/// <summary>
		/// Whether its row and column are shown.
		/// </summary>
		public bool IsVisible
		{
			get { return Row.IsVisible && Column.IsVisible; }
		}

		/// <summary>
		/// Whether the cell was removed from its worksheet, by a deletion of rows, columns or
		/// cells.
		/// </summary>
		public bool IsDeleted
		{
			get { return _worksheet.GetNonVolatileCell(_address.Row, _address.Column) != this; }
		}

		/// <summary>
		/// The conditional formatting that applies to the cell; null for none.
		/// </summary>
		public IList<ConditionalFormatting> ConditionalFormattings
		{
			get
			{
				var result = _worksheet.ConditionalFormatting.Where(f => f.Range.Contains(this)).ToList();
				return result.Count == 0 ? null : result;
			}
		}

		public Borders Borders
		{
			get { return _formattingRecord != null ? _formattingRecord.Borders : null; }
		}

		/// <summary>
		/// The rules of the conditional formats over the cell that apply to its value, each with its
		/// conditional format, lower priority numbers first (the order given for equal ones); none
		/// after one that stops the others.
		/// </summary>
		internal IEnumerable<Pair<ConditionalFormattingRule, ConditionalFormatting>> GetAppliedRules()
		{
			var rules = (ConditionalFormattings ?? new ConditionalFormatting[0])
				.SelectMany(f => f.Rules.Select(r => new Pair<ConditionalFormattingRule, ConditionalFormatting>(r, f)))
				.OrderBy(p => p.First.Priority);
			foreach (var rule in rules)
				if (rule.First.Applies(this, rule.Second))
				{
					yield return rule;
					if (rule.First.StopIfTrue)
						yield break;
				}
		}

		/// <summary>
		/// The format laid over the cell's own that passes the test (that it sets a fill, a font
		/// colour, borders): the style of the first applying rule by priority that does, else the
		/// element of its table's style for its place that does; null for none.
		/// </summary>
		internal DifferentialStyleRecord GetDifferentialStyle(Func<DifferentialStyleRecord, bool> predicate)
		{
			DifferentialStyleRecord style = GetAppliedRules().Select(r => r.First).OfType<StandardConditionalFormattingRule>()
				.Select(r => r.DifferentialStyleRecord).FirstOrDefault(r => r != null && predicate(r));
			if (style != null)
				return style;
			Table table = Table;
			TableStyleElement element = table != null ? table.LayoutInfo.GetElementFor(_address, predicate) : null;
			return element != null ? element.StyleRecord : null;
		}

		/// <summary>
		/// The borders drawn for the cell: those of the conditional formats that apply or of its
		/// table's style, else its own.
		/// </summary>
		public Borders ActualBorders
		{
			get
			{
				DifferentialStyleRecord style = GetDifferentialStyle(r => r.Borders != null);
				return style != null ? style.Borders : Borders;
			}
		}

		/// <summary>
		/// The fill drawn for the cell: that of the first applying rule by priority that gives one,
		/// for a colour scale its colour at the value's place between the lowest and highest numbers
		/// of the range, else the fill of its table's style, else its own. A solid fill of a rule or
		/// style holding its colour as background colour, as they keep it, is given as the solid
		/// fill of that colour.
		/// </summary>
		public Fill ActualBackground
		{
			get
			{
				var fill = GetAppliedRules().FirstOrDefault(r => r.First is ColorScaleFormattingRule
					|| r.First is StandardConditionalFormattingRule && ((StandardConditionalFormattingRule)r.First).Background != null);
				if (fill.First is ColorScaleFormattingRule)
					return new PatternFill(((ColorScaleFormattingRule)fill.First).GetColor(fill.Second.GetPlace(this), Workbook.ColorScheme));
				DifferentialStyleRecord style = GetDifferentialStyle(r => r.Background != null);
				var solid = style != null ? style.Background as PatternFill : null;
				if (solid != null && solid.Type == PatternType.Solid && solid.ForegroundColor == null && solid.BackgroundColor != null)
					return new PatternFill(solid.BackgroundColor);
				return style != null ? style.Background : _formattingRecord != null ? _formattingRecord.Background : null;
			}
		}

		/// <summary>
		/// The data bar drawn in the cell: the first applying rule by priority that draws one, with
		/// the bar's length, its value's place between the lowest and highest numbers of the range
		/// (0 to 1); a null rule for none.
		/// </summary>
		public Pair<DataBarFormattingRule, double> DataBar
		{
			get
			{
				var bar = GetAppliedRules().FirstOrDefault(r => r.First is DataBarFormattingRule);
				return bar.First == null ? new Pair<DataBarFormattingRule, double>()
					: new Pair<DataBarFormattingRule, double>((DataBarFormattingRule)bar.First, bar.Second.GetPlace(this));
			}
		}

		public UnderlineType FontUnderline
		{
			get { return _formattingRecord != null && _formattingRecord.Font != null ? _formattingRecord.Font.Underline : UnderlineType.None; }
		}

		/// <summary>
		/// The alignment the text is shown with: the one set, or for the general alignment, numbers
		/// and dates on the right, logical values and errors centred, text on the left.
		/// </summary>
		public HorizontalCellAlignment ActualHorizontalAlignment
		{
			get
			{
				HorizontalCellAlignment? alignment = _formattingRecord != null ? _formattingRecord.HorizontalAlignment : null;
				if (alignment.HasValue && alignment.Value != HorizontalCellAlignment.General)
					return alignment.Value;
				object value = Value;
				if (value is double || value is DateTime)
					return HorizontalCellAlignment.Right;
				return value is bool || value is Error ? HorizontalCellAlignment.Center : HorizontalCellAlignment.Left;
			}
		}

		/// <summary>
		/// How the text is aligned where it is drawn, from the alignment shown.
		/// </summary>
		public System.Windows.TextAlignment TextAlignment
		{
			get
			{
				switch (ActualHorizontalAlignment)
				{
					case HorizontalCellAlignment.Right: return System.Windows.TextAlignment.Right;
					case HorizontalCellAlignment.Center:
					case HorizontalCellAlignment.CenterContinuous: return System.Windows.TextAlignment.Center;
					case HorizontalCellAlignment.Justify:
					case HorizontalCellAlignment.Distributed: return System.Windows.TextAlignment.Justify;
					default: return System.Windows.TextAlignment.Left;
				}
			}
		}

		public VerticalCellAlignment VerticalAlignment
		{
			get { return _formattingRecord != null ? _formattingRecord.VerticalAlignment : VerticalCellAlignment.Bottom; }
		}

		public System.Windows.TextWrapping TextWrapping
		{
			get { return _formattingRecord != null ? _formattingRecord.TextWrapping : System.Windows.TextWrapping.NoWrap; }
		}

		public int Indentation
		{
			get { return _formattingRecord != null ? _formattingRecord.Indentation : 0; }
		}

		/// <summary>
		/// Whether the text may run over the empty cells beside it: only unwrapped text does;
		/// numbers too wide for the cell show as #### instead.
		/// </summary>
		public bool CanOverflow
		{
			get { return Value is string && TextWrapping == System.Windows.TextWrapping.NoWrap; }
		}

		/// <summary>
		/// The colour of the text: that of the conditional formats that apply or of its table's
		/// style, else the font's, else the one set for the cell, else automatic (black).
		/// </summary>
		public SpreadsheetColor ActualForeground
		{
			get
			{
				DifferentialStyleRecord style = GetDifferentialStyle(r => r.Font != null && r.Font.Foreground != null);
				if (style != null)
					return style.Font.Foreground;
				Font font = _formattingRecord != null ? _formattingRecord.Font : null;
				return (font != null ? font.Foreground : null) ?? (_formattingRecord != null ? _formattingRecord.Foreground : null) ?? new AutomaticColor(true);
			}
		}

		/// <summary>
		/// The font size in pixels (1/96 inch); the font's points, 10 without a font.
		/// </summary>
		public double ActualFontSizeInPixel
		{
			get { return (_formattingRecord != null && _formattingRecord.Font != null ? _formattingRecord.Font.Size : 10) * 96 / 72; }
		}

		/// <summary>
		/// The typeface of the text: the font's family, else the cell's, else the theme's body
		/// font, else Calibri.
		/// </summary>
		public System.Windows.Media.Typeface Typeface
		{
			get
			{
				Font font = _formattingRecord != null ? _formattingRecord.Font : null;
				var family = (font != null ? font.FontFamily : null) ?? (_formattingRecord != null ? _formattingRecord.FontFamily : null)
					?? (Workbook.Theme != null ? Workbook.Theme.FontScheme.MinorFont.Latin : null) ?? new System.Windows.Media.FontFamily("Calibri");
				return new System.Windows.Media.Typeface(family, font != null ? font.FontStyle : System.Windows.FontStyles.Normal,
					font != null ? font.FontWeight : System.Windows.FontWeights.Normal, System.Windows.FontStretches.Normal);
			}
		}

		/// <summary>
		/// The rows, and the columns, that the cell spans.
		/// </summary>
		public IEnumerable<Row> GetRows()
		{
			return Enumerable.Range(_address.Row, _rowSpan).Select(i => _worksheet.Rows[i]);
		}

		public IEnumerable<Column> GetColumns()
		{
			return Enumerable.Range(_address.Column, _columnSpan).Select(i => _worksheet.Columns[i]);
		}

		/// <summary>
		/// The next cell in the direction; the cell itself at the edge of the sheet.
		/// </summary>
		public Cell GetNeighbor(NavigationDirection direction)
		{
			int row = _address.Row, column = _address.Column;
			switch (direction)
			{
				case NavigationDirection.Left: column--; break;
				case NavigationDirection.Right: column++; break;
				case NavigationDirection.Up: row--; break;
				default: row++; break;
			}
			if (row < 0 || column < 0 || row > CellAddress.MaxRowIndex || column > CellAddress.MaxColumnIndex)
				return this;
			return _worksheet[row, column];
		}

		/// <summary>
		/// Makes the cell the active cell and the selection.
		/// </summary>
		public void Select()
		{
			_worksheet.Selection = new SingleCellRange(this);
			_worksheet.ActiveCell = this;
		}

		public Range ToRange()
		{
			return new SingleCellRange(this);
		}

		/// <summary>
		/// Recomputes this cell when it holds a formula, then every formula depending on it.
		/// </summary>
		public void ChainRecalc()
		{
			if (_expression != null)
				IsDirty = true;
			EnsureCalculated();
			Workbook.Recalculate(Workbook.GetDependents(new[] { this }));
		}

		internal void EnsureCalculated()
		{
			if (!IsDirty || _calculating)
				return;
			_calculating = true;
			try
			{
				var context = new EvaluationContext(_worksheet, this);
				_value = Values.ToCellValue(_expression.Evaluate(context), context);
			}
			finally
			{
				_calculating = false;
				IsDirty = false;
			}
		}

		/// <summary>
		/// Whether the expression reads the given cell.
		/// </summary>
		internal bool DependsOn(Cell cell)
		{
			return _precedents != null && _precedents.Any(r => r.Worksheet == cell.Worksheet && r.ContainsAddress(cell.Address));
		}

		/// <summary>
		/// Whether the expression reads the cell, directly or through the formulas it reads.
		/// </summary>
		private static bool Reads(Expression expression, Cell owner, Cell cell, HashSet<Cell> seen)
		{
			foreach (Range range in expression.GetReferencedRanges(new EvaluationContext(owner._worksheet, owner)))
			{
				if (range.Contains(cell))
					return true;
				foreach (Cell formulaCell in cell.Workbook.GetFormulaCells().Where(c => range.Contains(c) && seen.Add(c)).ToList())
					if (Reads(formulaCell._expression, formulaCell, cell, seen))
						return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps for undo the content before a change.
		/// </summary>
		private void RecordUndo()
		{
			object value = _value;
			Expression expression = _expression;
			Workbook.AddUndo(() =>
			{
				RecordUndo();
				SetExpression(expression);
				_value = value;
				IsDirty = expression != null;
				OnChanged();
			});
		}

		internal void MoveTo(CellAddress address)
		{
			_address = address;
		}

		/// <summary>
		/// Works out again the ranges the formula reads, after rows, columns or cells moved.
		/// </summary>
		internal void RefreshPrecedents()
		{
			_precedents = _expression == null ? null : _expression.GetReferencedRanges(new EvaluationContext(_worksheet, this)).ToList();
		}

		private void SetExpression(Expression expression)
		{
			_expression = expression;
			IsDirty = false;
			_precedents = expression == null ? null : expression.GetReferencedRanges(new EvaluationContext(_worksheet, this)).ToList();
			Workbook.SetFormulaCell(this, expression != null);
		}

		private void OnChanged()
		{
			if (Workbook.IsAutomatic && !_worksheet.NotificationsSuspended)
				Workbook.Recalculate(Workbook.GetDependents(new[] { this }));
			_worksheet.OnCellContentChanged();
		}

		#region ICell

		IRange ICell.ToRange()
		{
			return ToRange();
		}

		/// <summary>
		/// The CELL function's facts about this cell; an unknown type gives #VALUE!.
		/// </summary>
		public object Info(string info_type)
		{
			switch ((info_type ?? string.Empty).ToLowerInvariant())
			{
				case "address":
					return "$" + CellAddress.GetColumnLabel(_address.Column) + "$" + (_address.Row + 1);
				case "col":
					return (double)(_address.Column + 1);
				case "row":
					return (double)(_address.Row + 1);
				case "contents":
					return Value;
				case "filename":
					return Workbook.Document.FileName ?? string.Empty;
				case "type":
					return IsEmpty ? "b" : Value is string ? "l" : "v";
				default:
					return Errors.ValueError;
			}
		}

		#endregion

		public override string ToString()
		{
			return _worksheet.Name + "!" + Label;
		}
	}
}
