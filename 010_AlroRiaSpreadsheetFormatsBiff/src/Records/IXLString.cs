using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A string of a record; each kind stores its length in its own way.
	/// </summary>
	internal interface IXLString
	{
		void Write(BinaryWriter writer);
	}
}
