using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
		private readonly CellAddress _address;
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
			_rowSpan = rowSpan;
			_columnSpan = columnSpan;
		}

		public Comment Comment { get; set; }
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

		public bool HasError
		{
			get { return Value is Error; }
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
		/// leaves the cell as it was); any other text is entered as a value: a number, TRUE or
		/// FALSE, or else the text itself.
		/// </summary>
		public string Formula
		{
			get { return _expression == null ? null : "=" + _expression.GetText(this); }
			set
			{
				if (value != null && value.StartsWith("=") && value.Length > 1)
					Expression = new GenericParser().Parse(value.Substring(1), _worksheet);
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
