/*
 * Holds one row of values for a column span, read and written as last column, first column, row,
 * then one value per column.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CRNRecord : BiffRecord
	{
		byte colLast;
		byte colFirst;
		ushort row;
		List<SerAr> crnOper = new List<SerAr>();

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			colLast = context.ReadByte();
			colFirst = context.ReadByte();
			row = context.ReadUInt16();

			// Reads one value per column, inclusive: first 2 and last 4 give 3 values, and a last
			// column below the first gives none.
			int count = colLast - colFirst + 1;
			for (int i = 0; i < count; i++)
			{
				SerAr ar;
				ar = SerAr.Read(context.Reader);
				crnOper.Add(ar);
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CRN; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(colLast);
			context.Write(colFirst);
			context.Write(row);
			foreach (var @var in crnOper)
				var.Write(context.Writer);
		}
	}
}
