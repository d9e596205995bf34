namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// Where a formula is shown as text: relative references are written for its cell.
	/// </summary>
	public class TextContext
	{
		public TextContext(EvaluationScope scope)
		{
			Scope = scope;
		}

		public EvaluationScope Scope { get; private set; }
	}
}
