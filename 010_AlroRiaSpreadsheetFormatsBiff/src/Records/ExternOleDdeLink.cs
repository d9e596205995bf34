/*
 * Reads a link entry made of a 32-bit lStgName, the link name and an optional MOper value. The
 * one-argument Read and Write both throw NotSupportedException, so only the length-aware Read
 * works.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ExternOleDdeLink: ExternNameStructure
	{
		private ShortXLUnicodeString linkName;
		private uint lStgName;
		private MOper moper; 

		public string LinkName	
		{
			get { return linkName; }
		}

		public override void Read(BinaryReader reader)
		{
			throw new NotSupportedException();
		}

		public void Read(BinaryReader reader, int length)
		{
			lStgName = reader.ReadUInt32();
			linkName=new ShortXLUnicodeString();
			linkName.Read(reader);
			// Takes six bytes and the name's byte length off the total, and any remainder means a
			// MOper follows. For example, length 20 with a 10-byte name leaves 4, so the MOper is
			// read.
			int expectedLength = length - 6 - linkName.ByteLength ;
			if (expectedLength > 0)
			{
				moper=new MOper();
				moper.Read(reader);
			}

		}

		public override void Write(BinaryWriter writer)
		{
			throw new NotSupportedException();
		}

		public override string Name
		{
			get { return linkName; }
		}


	}
}
