namespace AlroRia.Spreadsheet.Parsing
{
	/// <summary>
	/// A token read from the formula text, holding that text.
	/// </summary>
	public class TextToken : Token
	{
		private readonly TokenId _type;
		private readonly string _text;

		public TextToken(TokenId type, string text, int position)
		{
			_type = type;
			_text = text;
			Length = text.Length;
			Position = position;
		}

		public override TokenId Type
		{
			get { return _type; }
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
