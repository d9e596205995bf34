using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Text made of runs of different fonts, as the text of a comment.
	/// </summary>
	public class RichTextParagraph
	{
		private readonly List<RichTextRun> _runs = new List<RichTextRun>();

		public RichTextParagraph()
		{
		}

		public RichTextParagraph(string text)
		{
			_runs.Add(new RichTextRun(text));
		}

		public IList<RichTextRun> Runs { get { return _runs; } }

		public string Text
		{
			get { return string.Concat(_runs.Select(r => r.Text).ToArray()); }
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
