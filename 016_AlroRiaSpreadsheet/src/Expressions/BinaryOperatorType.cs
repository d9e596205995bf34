namespace AlroRia.Spreadsheet.Expressions
{
	public enum BinaryOperatorType
	{
		Add,
		Subtract,
		Multiply,
		Divide,
		Power,
		Concatenate,
		Equals,
		NotEquals,
		LessThan,
		LessThanOrEquals,
		GreaterThan,
		GreaterThanOrEquals,
		/// <summary>A1:B2 between two references: the rectangle holding both.</summary>
		Range,
		/// <summary>A1,B2 (inside parentheses): both areas.</summary>
		Union,
		/// <summary>A1:C3 B2:D4 (a space): the cells common to both.</summary>
		Intersection,
	}
}
