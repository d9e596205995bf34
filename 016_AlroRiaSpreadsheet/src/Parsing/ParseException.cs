using System;

namespace AlroRia.Spreadsheet.Parsing
{
	/// <summary>
	/// A formula that cannot be read; Position is where in its text the fault was found.
	/// </summary>
	public class ParseException : Exception
	{
		public ParseException(string message, int position)
			: base(message + " at " + position)
		{
			Position = position;
		}

		public int Position { get; private set; }
	}
}
