namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A rule of a conditional format; rules of lower priority numbers are applied first.
	/// </summary>
	public abstract class ConditionalFormattingRule
	{
		public int Priority { get; set; }
		public bool StopIfTrue { get; set; }

		/// <summary>
		/// Brings the rule up to date with its conditional format before it is saved.
		/// </summary>
		public virtual void PrepareBeforeWrite(ConditionalFormatting formatting)
		{
			if (Priority == 0)
				Priority = formatting.Rules.IndexOf(this) + 1;
		}

		/// <summary>
		/// Whether the rule formats the cell, one of the formatting's range, for the value it holds;
		/// a rule of a kind not evaluated formats none.
		/// </summary>
		internal virtual bool Applies(Cell cell, ConditionalFormatting formatting)
		{
			return false;
		}
	}
}
