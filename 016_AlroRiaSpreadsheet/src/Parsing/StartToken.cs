namespace AlroRia.Spreadsheet.Parsing
{
	/// <summary>
	/// The empty token before the first one of a formula.
	/// </summary>
	public class StartToken : Token
	{
		public override TokenId Type
		{
			get { return TokenId.Start; }
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
