using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What the cells of a range accept, with the messages shown while entering and on a wrong
	/// entry. The formulas are bounds or, for a list, its items.
	/// </summary>
	public class DataValidation
	{
		internal ExpressionFormula _formula1;
		internal ExpressionFormula _formula2;

		public Range Range { get; set; }
		public DataValidationType Type { get; set; }
		public DataValidationOperator Operator { get; set; }
		public DataValidationErrorStyle ErrorStyle { get; set; }
		public DataValidationImeMode ImeMode { get; set; }
		public bool AllowBlank { get; set; }
		public bool DropDownVisible { get; set; }
		public bool ShowInputMessage { get; set; }
		public bool ShowErrorMessage { get; set; }
		public string Prompt { get; set; }
		public string PromptTitle { get; set; }
		public string Error { get; set; }
		public string ErrorTitle { get; set; }

		public ExpressionFormula Formula1 { get { return _formula1; } set { _formula1 = value; } }
		public ExpressionFormula Formula2 { get { return _formula2; } set { _formula2 = value; } }

		/// <summary>
		/// The first formula as it is typed in a cell: "=" and the expression, or a constant
		/// ("10", a date "1/1/2020" kept as its serial number and given back as typed, or a list's
		/// items "a,b,c", kept as typed); empty for none. Text set is read on the range's worksheet;
		/// a malformed formula throws ParseException and keeps the formula as it was.
		/// </summary>
		public string Formula1Text { get { return GetText(_formula1); } set { _formula1 = ToFormula(value); } }
		public string Formula2Text { get { return GetText(_formula2); } set { _formula2 = ToFormula(value); } }

		private static string GetText(ExpressionFormula formula)
		{
			if (formula == null)
				return string.Empty;
			// A number is given back as it was typed ("1,000", "1/1/2020") where that reads as the same
			// number in the current culture (a number read from a file is written invariantly).
			var constant = formula.Expression as ConstantExpression;
			string typed = constant is DoubleConstantExpression ? constant.GetText((Cell)null) : null;
			double number;
			if (typed != null && Values.TryGetDouble(Values.FromText(typed), out number) && number.Equals(constant.Value))
				return typed;
			return constant != null ? Values.ToText(constant.Value) : "=" + formula.Expression.GetText((Cell)null);
		}

		private ExpressionFormula ToFormula(string text)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			Expression expression;
			object constant = Type == DataValidationType.List ? text : Values.FromText(text);
			if (text.StartsWith("=") && text.Length > 1)
				expression = new GenericParser().Parse(text.Substring(1), Range.Worksheet);
			else if (constant is double || constant is DateTime)
				expression = new DoubleConstantExpression(text, constant is DateTime ? Range.Worksheet.Workbook.DateTimeToDouble((DateTime)constant) : (double)constant);
			else
				expression = new StringConstantExpression(text);
			return new WorksheetExpressionFormula(expression, Range.Worksheet);
		}

		/// <summary>
		/// Whether the value of the cell is one the validation accepts: anything for Any, a blank
		/// when AllowBlank; for a list, one of its items (the cells of a range, or text items
		/// separated by commas, each read as a typed value), in any case; for Custom, a first
		/// formula giving TRUE; else a number or date (whole for Whole) or, for TextLength, the
		/// length of its text, compared with the formulas by the operator. The formulas are
		/// computed where the cell stands.
		/// </summary>
		public bool IsValid(Cell cell)
		{
			object value = cell.Value;
			if (Type == DataValidationType.Any || value == null && AllowBlank)
				return true;
			var context = new EvaluationContext(cell.Worksheet, cell);
			switch (Type)
			{
				case DataValidationType.List:
					return GetItems(context).Contains(Values.ToText(value), StringComparer.CurrentCultureIgnoreCase);
				case DataValidationType.Custom:
					return true.Equals(Evaluate(_formula1, context));
				case DataValidationType.TextLength:
					return Compare(Values.ToText(value).Length, context);
				default:
					double number;
					return (value is double || value is DateTime) && Values.TryGetDouble(value, out number)
						&& (Type != DataValidationType.Whole || number == Math.Floor(number)) && Compare(number, context);
			}
		}

		private IEnumerable<string> GetItems(EvaluationContext context)
		{
			object items = _formula1 == null ? null : _formula1.At(Range.TopLeftCell, context.Cell).Evaluate(context);
			var range = items as Range;
			if (range != null)
				return range.GetNonEmptyCells().Where(c => c.Value != null).Select(c => c.Text);
			return Values.ToText(Values.ToCellValue(items, context)).Split(',', '\0').Select(i => Values.ToText(Values.FromText(i.Trim())));
		}

		private bool Compare(double value, EvaluationContext context)
		{
			double first, second = 0;
			if (!Values.TryGetDouble(Evaluate(_formula1, context), out first))
				return false;
			if ((Operator == DataValidationOperator.Between || Operator == DataValidationOperator.NotBetween)
				&& !Values.TryGetDouble(Evaluate(_formula2, context), out second))
				return false;
			switch (Operator)
			{
				case DataValidationOperator.Between: return value >= first && value <= second;
				case DataValidationOperator.NotBetween: return value < first || value > second;
				case DataValidationOperator.Equal: return value == first;
				case DataValidationOperator.NotEqual: return value != first;
				case DataValidationOperator.GreaterThan: return value > first;
				case DataValidationOperator.LessThan: return value < first;
				case DataValidationOperator.GreaterThanOrEqual: return value >= first;
				default: return value <= first;
			}
		}

		private object Evaluate(ExpressionFormula formula, EvaluationContext context)
		{
			return formula == null ? null : Values.ToCellValue(formula.At(Range.TopLeftCell, context.Cell).Evaluate(context), context);
		}
	}
}
