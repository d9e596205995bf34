using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A criterion keeping the rows whose value compares with the given value as the operator
	/// says; the value is read as typed text is, and compared as formulas compare.
	/// </summary>
	public class CustomFilter : Filter
	{
		public CustomFilter(FilterOperator op, string value)
		{
			Operator = op;
			Value = value;
		}

		public FilterOperator Operator { get; private set; }
		public string Value { get; private set; }

		public override bool Matches(object value)
		{
			int c = Values.Compare(value, Values.FromText(Value));
			switch (Operator)
			{
				case FilterOperator.Equal:
					return c == 0;
				case FilterOperator.NotEqual:
					return c != 0;
				case FilterOperator.LessThan:
					return c < 0;
				case FilterOperator.LessThanOrEqual:
					return c <= 0;
				case FilterOperator.GreaterThan:
					return c > 0;
				default:
					return c >= 0;
			}
		}
	}
}
