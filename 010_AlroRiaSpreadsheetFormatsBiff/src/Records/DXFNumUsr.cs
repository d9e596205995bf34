/*
 * Reads and writes the user-defined number-format sub-block, which is a 16-bit byte count followed
 * by a Unicode format string. Write puts a placeholder count first, writes the string, then seeks
 * back to store the size, which counts the two count bytes as well. Read keeps the count in
 * lastCb, and GetNumberFormat throws NotSupportedException.
 */
using System;
using System.Diagnostics;
using System.IO;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class DXFNumUsr : DXFNum
	{
		private XLUnicodeString fmt;
		private ushort lastCb;

		public override void Read(BinaryReader reader)
		{
			ReadWriteChecker.CheckClass<DXFNumUsr>((t, r) => t.Read(r), (t, w) => t.Write(w), reader, this);
			ushort cb = reader.ReadUInt16();
			lastCb = cb;
			Debug.WriteLine("Reading cb " + cb);
			fmt.Read(reader);
			Debug.WriteLine("Reading fmt " + (string)fmt);
		}

		public override void Write(BinaryWriter writer)
		{
			long start = writer.BaseStream.Position;
			writer.Write((ushort)0);
			fmt.Write(writer);
			Debug.WriteLine("Writing fmt " + fmt);
			long end = writer.BaseStream.Position;
			writer.BaseStream.Position = start;
			writer.Write((ushort)(end - start));
			Debug.WriteLine("Writing cb " + (end - start));
			writer.BaseStream.Position = end;
		}

		public override InternalNumberFormat GetNumberFormat()
		{
			throw new NotSupportedException();
		}
	}
}
