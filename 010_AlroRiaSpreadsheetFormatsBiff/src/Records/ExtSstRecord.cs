/*
 * Reads and writes an ExtSST record body: a 16-bit dsst value (8 unless read otherwise) followed
 * by ISSTInf entries, each serialized by the entry itself.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System.IO;
	using System.Collections.Generic;

	internal class ExtSstRecord : BiffRecord
	{
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.dsst = context.ReadUInt16();
			// Each entry is counted as 8 bytes after the 2-byte dsst, so length 18 gives 2 entries
			// and any leftover bytes are dropped.
			var pairsCount = ((length - 2) / 8);

			this.ISSTInfs = new List<ISSTInf>();

			for (int i = 0; i < pairsCount; i++)
			{
				ISSTInf sstinf = new ISSTInf();
				sstinf.Read(context.Reader);
				this.ISSTInfs.Add(sstinf);
			}
		}

		internal override BiffRecordType RecordType { get { return BiffRecordType.ExtSST; } }

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;
			writer.Write(this.dsst);
			foreach (ISSTInf sst in this.ISSTInfs)
			{
				sst.Write(writer);
			}
		}

		ushort dsst = 8;

		List<ISSTInf> ISSTInfs = new List<ISSTInf>();
	}
}
