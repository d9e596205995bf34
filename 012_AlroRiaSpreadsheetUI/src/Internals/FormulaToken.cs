namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// A piece of the edited formula text: an operator, a name, spaces, or (in FormulaReference)
	/// a reference. The pieces of a formula, in order, give its whole text.
	/// </summary>
	public class FormulaToken
	{
		private readonly string _text;

		internal FormulaToken(string text)
		{
			_text = text;
		}

		internal virtual string Text
		{
			get { return _text; }
		}
	}
}
