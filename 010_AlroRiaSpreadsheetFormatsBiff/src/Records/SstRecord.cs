/*
 * Holds the shared string table. When writing, the given strings are stored and emitted after two
 * counts. When reading, ReadContent only buffers the payload, and ReadWithContinue later parses
 * the strings from that buffer plus any following continue records. Apply then rebuilds the
 * workbook's SharedStrings and fills StringIdToStringIndexTable. That table maps each string's
 * position in the record to the index SharedStrings returns, so positions in this record can be
 * translated to shared string indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal sealed class SstRecord : BiffRecord, IWorkbookPass2Record
    {
        int _count;
        int _totalStringCount;
        byte[] _buffer;
        List<XLUnicodeRichExtendedString> rgb = new List<XLUnicodeRichExtendedString>();

        public SstRecord(int count, IEnumerable<XLUnicodeRichExtendedString> strings)
        {
            // Both counts get the same value when building from strings.
            _count = count;
            _totalStringCount = count;
            System.Diagnostics.Contracts.Contract.Assert(strings.Sum(s => s.Length) < 9000);
            foreach (var str in strings)
            {
                rgb.Add(str);
            }
        }

        public SstRecord() { }

        public void Apply(BiffReaderWorkbookContext context)
        {
            context.Workbook.SharedStrings = new SharedStrings();
            var i = 0;
            foreach (var str in rgb)
            {
                var rstr = str;
                // Position i is mapped to whatever index GetIndex returns for the text.
                var id = context.Workbook.SharedStrings.GetIndex((string)rstr);

                context.StringIdToStringIndexTable.Add(i, id);
                i++;
            }
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.SST; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            // The same count is written into both count fields.
            var count = _count;
            context.Write(count);
            var cSTotal = _count;
            context.Write(cSTotal);

            foreach (var str in rgb)
            {
                str.Write(context.Writer);
            }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // The first 32-bit value goes to the total count, and the second to the number of
            // strings parsed later.
            _totalStringCount = context.ReadInt32();
            _count = context.ReadInt32();

            // An empty table has exactly the eight count bytes. The remaining length - 8 bytes are
            // kept raw, since parsing waits for the continue records.
            System.Diagnostics.Contracts.Contract.Assert((_count == 0) == (length == 8));
            _buffer = context.ReadBytes(length - 4 - 4);
        }

        public override void ReadWithContinue()
        {
            var readers = new List<BinaryReader> { new BinaryReader(new MemoryStream(_buffer)) };
            var bufferList = new List<byte[]> { _buffer };
            foreach (ContinueRecord continueRecord in GetFollowingContinueRecords())
            {
                readers.Add(new BinaryReader(new MemoryStream(continueRecord.Buffer)));
                bufferList.Add(continueRecord.Buffer);
            }

            // All buffers are handed to one reader, and exactly _count strings are read from it.
            var reader = new MultiBinaryReader(bufferList);
            for (int i = 0; i < _count; i++)
            {
                var str = XLUnicodeRichExtendedString.Read(reader);
                rgb.Add(str);
            }
        }

        /// <summary>
        /// Same parse as ReadWithContinue, but finds continue records by following the Next chain
        /// directly.
        /// </summary>
        [Obsolete]
        public void ReadWithContinueObsolete()
        {
            var readers = new List<BinaryReader> { new BinaryReader(new MemoryStream(_buffer)) };
            ContinueRecord continueRecord = Next as ContinueRecord;
            var bufferList = new List<byte[]> { _buffer };
            for (; continueRecord != null; continueRecord = continueRecord.Next as ContinueRecord)
            {
                readers.Add(new BinaryReader(new MemoryStream(continueRecord.Buffer)));
                bufferList.Add(continueRecord.Buffer);
            }
            var bytes = bufferList.SelectMany(b => b).ToList();

            var reader = new MultiBinaryReader(bufferList);
            for (int i = 0; i < _count; i++)
            {
                var str = XLUnicodeRichExtendedString.Read(reader);
                rgb.Add(str);
            }
        }
    }
}
