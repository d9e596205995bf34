using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The body of an external name record; its layout depends on the kind of name.
	/// </summary>
	abstract class ExternNameStructure
	{
		public abstract string Name { get; }
		public abstract void Read(BinaryReader reader);
		public abstract void Write(BinaryWriter writer);
	}
}
