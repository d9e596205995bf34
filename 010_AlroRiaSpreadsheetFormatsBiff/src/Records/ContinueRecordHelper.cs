/*
 * Splits a large payload into a first record plus Continue records that each fit
 * MaxRecordContentSize. Also provides a write-only Continue record that emits a list of rich
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	static class ContinueRecordHelper
	{
		public static IEnumerable<ContinueRecord> GetRecords(byte[] bytes)
		{
			return GetRecords((i, b) => new ContinueRecord { Buffer = b }, bytes).Cast<ContinueRecord>();
		}

		/// <summary>
		/// Chunks are made lazily on first enumeration, and the factory gets the total length and
		/// the first chunk. For example, a payload of two and a half maximum sizes gives chunks of
		/// full, full and half size. An empty array gives no chunks, so list[0] throws.
		/// </summary>
		public static IEnumerable<BiffRecord> GetRecords(Func<int, byte[], BiffRecord> firstRecordFactory, byte[] bytes)
		{
			var list = new List<byte[]>();
			for(int i = 0; i<bytes.Length; i+=BiffWriterWorkbookContext.MaxRecordContentSize)
			{
				int length = bytes.Length - i;
				if (length > BiffWriterWorkbookContext.MaxRecordContentSize)
					length = BiffWriterWorkbookContext.MaxRecordContentSize;
				byte[] partBytes = new byte[length];
				Array.Copy(bytes, i, partBytes, 0, partBytes.Length);
				list.Add(partBytes);
			}
			yield return firstRecordFactory(bytes.Length, list[0]);
			foreach(var buffer in list.Skip(1))
			{
				yield return new ContinueRecord() { Buffer = buffer };
			}
		}
	}

    class ContinueSSTRecord : BiffRecord
    {
        List<XLUnicodeRichExtendedString> rgb;

        public ContinueSSTRecord(List<XLUnicodeRichExtendedString> currentList)
        {
            this.rgb = currentList;
        }
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // This record is built only for writing, so reading throws.
            throw new NotSupportedException();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Continue; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            foreach (var str in rgb)
                str.Write(context.Writer);
        }

    }
}
