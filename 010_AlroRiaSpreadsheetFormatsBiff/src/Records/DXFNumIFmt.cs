/*
 * Reads and writes the built-in number-format sub-block: one ignored byte, written back as zero,
 * then a one-byte format index that GetNumberFormat turns into a format with a null code string.
 */
using System.IO;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class DXFNumIFmt : DXFNum
	{
		private byte ifmt;

		public override void Read(BinaryReader reader)
		{
			reader.ReadByte();
			ifmt = reader.ReadByte();
		}

		public override void Write(BinaryWriter writer)
		{
			writer.Write((byte)0);
			writer.Write(ifmt);
		}

		public override InternalNumberFormat GetNumberFormat()
		{
			return new InternalNumberFormat((string)null, ifmt);
		}
	}
}
