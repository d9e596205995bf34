/*
 * Reads and writes an external name entry in this order: a 16-bit ixals value, a 16-bit field
 * asserted to be zero, the name string, and its parsed formula definition. Write always emits zero
 * for the second field, and Name returns the string.
 */
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ExternDocName: ExternNameStructure 
	{
		private ShortXLUnicodeString extName;
		private ushort ixals;
		private ExtNameParsedFormula nameDefinition;

		public override string Name
		{
			get { return extName; }
		}

		public override void Read(BinaryReader reader)
		{
			ixals = reader.ReadUInt16();
			var A1 = reader.ReadUInt16();
			Contract.Assert(A1 == 0);
			extName.Read(reader);
			nameDefinition = new ExtNameParsedFormula();
			nameDefinition.Read(reader);
		}

		public override void Write(BinaryWriter writer)
		{
			writer.Write(ixals);
			writer.Write((ushort) 0);
			extName.Write(writer);
			nameDefinition.Write(writer);
		}
	}
}
