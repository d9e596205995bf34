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
		public int RowSpan { get { return 1; } }
		public int ColumnSpan { get { return 1; } }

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
			if (Workbook.IsAutomatic)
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
