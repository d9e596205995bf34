/*
 * Reads and writes an extern name for a DDE link without operands: a 32-bit reserved field, then a
 * ShortXLUnicodeString exposed as Name.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System.IO;
	using System.Diagnostics.Contracts;

	internal class ExternDdeLinkNoOper : ExternNameStructure
	{
		ShortXLUnicodeString linkName;
		uint reserved;

		public override string Name
		{
			get { return (string)this.linkName; }
		}

		public override void Read(BinaryReader reader)
		{
			this.reserved = reader.ReadUInt32();
			Contract.Assert(this.reserved == 0);
			this.linkName = default(ShortXLUnicodeString);
			this.linkName.Read(reader);
			Contract.Assert((string)this.linkName == "StdDocumentName");
		}

		public override void Write(BinaryWriter writer)
		{
			// Writes zero whatever reserved value was read.
			writer.Write(0U);
			this.linkName.Write(writer);
		}
	}
}
