namespace AlroRia.Spreadsheet.Parsing
{
	/// <summary>
	/// A piece of formula text.
	/// </summary>
	public abstract class Token
	{
		/// <summary>
		/// Where the token starts in the formula text.
		/// </summary>
		public int Position { get; internal set; }

		public int Length { get; protected set; }

		public abstract TokenId Type { get; }

		/// <summary>
		/// Whether spaces come before the token; between two references they are the
		/// intersection operator.
		/// </summary>
		public bool FollowsSpace { get; internal set; }

		public virtual string Text
		{
			get { return ToString(); }
		}
	}
}
