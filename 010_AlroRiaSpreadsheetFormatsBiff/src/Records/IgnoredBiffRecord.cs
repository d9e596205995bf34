/*
 * Base that keeps a record's content as raw bytes and writes them back unchanged, logging the
 * record type to debug output on each write.
 */
using System.Diagnostics;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	abstract class IgnoredBiffRecord :BiffRecord
	{
		byte[] _data;

		internal sealed override void WriteContent(BiffWriterWorkbookContext context)
		{
			Debug.WriteLine("Ignored " + RecordType);
			context.Writer.Write(_data);
		}

		protected sealed override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}
	}
}
