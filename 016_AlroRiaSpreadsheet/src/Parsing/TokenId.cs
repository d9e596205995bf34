namespace AlroRia.Spreadsheet.Parsing
{
	public enum TokenId
	{
		Start,
		Number,
		String,
		Boolean,
		Error,
		/// <summary>A1, $A$1:B2, A:C, 1:3, possibly after Sheet!.</summary>
		Reference,
		Name,
		/// <summary>A name followed by "(".</summary>
		Function,
		Operator,
		OpenParenthesis,
		CloseParenthesis,
		/// <summary>"," between arguments or array elements.</summary>
		Separator,
		OpenBrace,
		CloseBrace,
		/// <summary>";" between the rows of an array.</summary>
		RowSeparator,
	}
}
