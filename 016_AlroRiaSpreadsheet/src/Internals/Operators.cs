/*
 * Evaluates the unary and binary formula operators on raw operand values, which may be cells,
 * ranges, arrays, errors or plain values. Both entry points first look for an array operand and,
 * when there is one, call themselves once per element through Map, so every element takes the
 * scalar path on its own. The scalar path reads cells and one-cell ranges against the context's
 * cell, passes errors through, and then compares, joins text or computes on numbers. Reference
 * operators skip all of this and go to Reference, which works on ranges rather than values.
 */
using System;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// The operators of formulas. An array or a range of several cells as operand is worked
	/// element by element into an array; errors pass through, the left one first.
	/// </summary>
	internal static class Operators
	{
		public static object Unary(UnaryOperatorType operatorType, object operand, EvaluationContext context)
		{
			// AsArray is non-null only for an IArray or a range of more than one cell, so a single
			// cell or a one-cell range falls through to the scalar path below.
			IArray array = Values.AsArray(operand);
			// Each element goes back through Unary, so an error in one element stays in its own
			// place and the others are still computed.
			if (array != null)
				return Map(array.RowCount, array.ColumnCount, (i, j) => Unary(operatorType, Values.Element(array, i, j), context));
			// Any multi-cell range was already taken as an array, so only a cell or a one-cell
			// range reaches here; Dereference gives its value.
			operand = Values.Dereference(operand, context);
			if (operand is Error)
				return operand;
			double d;
			// Empty reads as 0, TRUE as 1, a date as its serial and numeric text as its number;
			// anything else, such as "abc", gives #VALUE!.
			if (!Values.TryGetDouble(operand, out d))
				return Errors.ValueError;
			// Percent divides by 100, so 50% is 0.5. Plus returns the number, so +"3" gives 3
			// rather than the text.
			return operatorType == UnaryOperatorType.Percent ? d / 100 : operatorType == UnaryOperatorType.Minus ? -d : d;
		}

		public static object Binary(BinaryOperatorType operatorType, object left, object right, EvaluationContext context)
		{
			// Operators from Range on, in the enum's order, work on references: a Cell becomes its
			// one-cell range, and any other non-range operand becomes null, which Reference turns
			// into #VALUE!.
			if (operatorType >= BinaryOperatorType.Range)
				return Reference(operatorType, left as Range ?? ToRange(left), right as Range ?? ToRange(right));
			IArray leftArray = Values.AsArray(left), rightArray = Values.AsArray(right);
			// The result takes the larger size in each direction; a non-array operand is repeated,
			// and Element repeats a one-row or one-column array. For example, {1,2,3}+{10;20}
			// gives a 2×3 array {11,12,13;21,22,23}. Past the end of a larger array, Element gives
			// #N/A.
			if (leftArray != null || rightArray != null)
			{
				int rows = Math.Max(leftArray == null ? 1 : leftArray.RowCount, rightArray == null ? 1 : rightArray.RowCount);
				int columns = Math.Max(leftArray == null ? 1 : leftArray.ColumnCount, rightArray == null ? 1 : rightArray.ColumnCount);
				return Map(rows, columns, (i, j) => Binary(operatorType,
					leftArray == null ? left : Values.Element(leftArray, i, j),
					rightArray == null ? right : Values.Element(rightArray, i, j), context));
			}
			// Both sides are dereferenced before the error checks, so when both are errors the
			// left one is returned.
			left = Values.Dereference(left, context);
			right = Values.Dereference(right, context);
			if (left is Error)
				return left;
			if (right is Error)
				return right;
			switch (operatorType)
			{
				// ToText writes doubles with G15, booleans as TRUE/FALSE and empty as "", so 1&2
				// gives "12".
				case BinaryOperatorType.Concatenate:
					return Values.ToText(left) + Values.ToText(right);
				// Values.Compare puts numbers before text and text before booleans, and ignores
				// case, so "a"="A" is TRUE and 1<"a" is TRUE.
				case BinaryOperatorType.Equals:
					return Values.Compare(left, right) == 0;
				case BinaryOperatorType.NotEquals:
					return Values.Compare(left, right) != 0;
				case BinaryOperatorType.LessThan:
					return Values.Compare(left, right) < 0;
				case BinaryOperatorType.LessThanOrEquals:
					return Values.Compare(left, right) <= 0;
				case BinaryOperatorType.GreaterThan:
					return Values.Compare(left, right) > 0;
				case BinaryOperatorType.GreaterThanOrEquals:
					return Values.Compare(left, right) >= 0;
			}
			double a, b;
			// Only arithmetic remains; an empty operand counts as 0, and text that does not read
			// as a number gives #VALUE!.
			if (!Values.TryGetDouble(left, out a) || !Values.TryGetDouble(right, out b))
				return Errors.ValueError;
			double result;
			switch (operatorType)
			{
				case BinaryOperatorType.Add:
					result = a + b;
					break;
				case BinaryOperatorType.Subtract:
					result = a - b;
					break;
				case BinaryOperatorType.Multiply:
					result = a * b;
					break;
				case BinaryOperatorType.Divide:
					// An empty divisor reads as 0, so it also gives #DIV/0!.
					if (b == 0)
						return Errors.DivError;
					result = a / b;
					break;
				// Every operator not handled above is computed as a power. 0^0 gives #NUM! and 0
				// to a negative power gives #DIV/0!.
				default:
					if (a == 0 && b == 0)
						return Errors.NumError;
					if (a == 0 && b < 0)
						return Errors.DivError;
					result = Math.Pow(a, b);
					break;
			}
			// Overflow and undefined results become #NUM!, for example 1E308*10 (infinity) or
			// (-8)^0.5 (NaN).
			return double.IsNaN(result) || double.IsInfinity(result) ? (object)Errors.NumError : result;
		}

		private static Range ToRange(object value)
		{
			var cell = value as Cell;
			return cell == null ? null : cell.ToRange();
		}

		/// <summary>
		/// Range: the rectangle holding both; union: both areas; intersection: the common cells,
		/// #NULL! when there are none. Operands that are not references of one sheet give #VALUE!.
		/// </summary>
		private static object Reference(BinaryOperatorType operatorType, Range left, Range right)
		{
			// Both operands must be references on the same sheet.
			if (left == null || right == null || left.Worksheet != right.Worksheet)
				return Errors.ValueError;
			// The simple ranges of both sides are joined in order, the left side's first.
			if (operatorType == BinaryOperatorType.Union)
				return new CompositeRange(left.GetSimpleRanges().Concat(right.GetSimpleRanges()));
			RangeAddress a = left.Address, b = right.Address;
			// This gives the smallest rectangle holding both, so A1:B2 with C3 gives A1:C3.
			if (operatorType == BinaryOperatorType.Range)
				return CellsRange.Create(left.Worksheet, new RangeAddress(
					new CellAddress(Math.Min(a.TopLeft.Row, b.TopLeft.Row), Math.Min(a.TopLeft.Column, b.TopLeft.Column)),
					new CellAddress(Math.Max(a.BottomRight.Row, b.BottomRight.Row), Math.Max(a.BottomRight.Column, b.BottomRight.Column))));
			// Intersection takes the larger top and left and the smaller bottom and right. A1:C3
			// with B2:D4 gives B2:C3.
			int top = Math.Max(a.TopLeft.Row, b.TopLeft.Row), leftColumn = Math.Max(a.TopLeft.Column, b.TopLeft.Column);
			int bottom = Math.Min(a.BottomRight.Row, b.BottomRight.Row), rightColumn = Math.Min(a.BottomRight.Column, b.BottomRight.Column);
			// Disjoint areas cross over. For A1:A2 and C1:C2, the left column is C and the right
			// column is A, which gives #NULL!.
			if (top > bottom || leftColumn > rightColumn)
				return Errors.NullError;
			return CellsRange.Create(left.Worksheet, new RangeAddress(new CellAddress(top, leftColumn), new CellAddress(bottom, rightColumn)));
		}

		/// <summary>
		/// Elements are computed row by row, each with its own callback, and collected into a new
		/// ArrayValue.
		/// </summary>
		private static ArrayValue Map(int rows, int columns, Func<int, int, object> element)
		{
			var values = new object[rows, columns];
			for (int i = 0; i < rows; i++)
				for (int j = 0; j < columns; j++)
					values[i, j] = element(i, j);
			return new ArrayValue(values);
		}
	}
}
