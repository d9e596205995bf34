using System.Collections.Generic;
using System.IO;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A file format that documents are opened from and saved to.
	/// </summary>
	public abstract class SpreadsheetFormat
	{
		public abstract SpreadsheetDocument Open(Stream stream);
		public abstract SpreadsheetDocument Open(string fileName);
		public abstract void Save(SpreadsheetDocument document, Stream stream);
		public abstract void Save(SpreadsheetDocument document, string fileName);

		/// <summary>
		/// The name of the clipboard format of this file format.
		/// </summary>
		public abstract string ClipboardName { get; }

		/// <summary>
		/// The file name extensions, without dot.
		/// </summary>
		public abstract IEnumerable<string> Extensions { get; }
	}
}
