namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The parts of a table a style formats, from the lowest precedence to the highest: where
	/// parts overlap, the later one's format wins.
	/// </summary>
	public enum TableStyleElementType
	{
		WholeTable,
		FirstColumnStripe,
		SecondColumnStripe,
		FirstRowStripe,
		SecondRowStripe,
		LastColumn,
		FirstColumn,
		HeaderRow,
		TotalRow,
		FirstHeaderCell,
		LastHeaderCell,
		FirstTotalCell,
		LastTotalCell,
	}
}
