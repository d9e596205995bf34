using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The id of a built-in style and, for row and column level styles, its level [MS-XLS 2.5.11].
	/// </summary>
	internal struct BuiltInStyle
	{
		public byte BuildInId;
		public byte Level;

		public void Read(BinaryReader reader)
		{
			BuildInId = reader.ReadByte();
			Level = reader.ReadByte();
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(BuildInId);
			writer.Write(Level);
		}
	}
}
