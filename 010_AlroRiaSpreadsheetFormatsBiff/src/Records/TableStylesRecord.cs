/*
 * Stores the default table and pivot style names. The payload is a header whose type must be
 * 0x088E, a 32-bit count, two 16-bit character counts and then both names as UTF-16 text. Apply
 * does nothing, so values read here change nothing in the workbook.
 */
using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class TableStylesRecord : WorkbookLevelRecord
    {
        public TableStylesRecord(string tableStyle, string pivotStyle)
        {
            _tableStyle = tableStyle;
            _pivotStyle = pivotStyle;

            _cts = 144;
        }

        public TableStylesRecord() { }

        uint _cts;
        string _tableStyle;
        string _pivotStyle;
        FrtHeader _frtHeader = new FrtHeader() { _rt = 0x088E };

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            long l = context.BaseStream.Position;
            _frtHeader = new FrtHeader();
            _frtHeader.Read(context.Reader);
            System.Diagnostics.Contracts.Contract.Assert(_frtHeader._rt == 0x088E);
            _cts = context.ReadUInt32();
            var cchDefTablestyle = context.ReadUInt16();
            var cchDefPivotStyle = context.ReadUInt16();
            // Character counts are doubled to byte counts because each UTF-16 unit is two bytes;
            // 12 characters read 24 bytes.
            _tableStyle = Encoding.Unicode.GetString(context.ReadBytes(cchDefTablestyle * 2));
            _pivotStyle = Encoding.Unicode.GetString(context.ReadBytes(cchDefPivotStyle * 2));
            // The bytes consumed must equal the record length.
            System.Diagnostics.Contracts.Contract.Assert(context.BaseStream.Position - l == length);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.TableStyles; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _frtHeader.Write(context);
            System.Diagnostics.Contracts.Contract.Assert(_frtHeader._rt == 0x088E);
            context.Write(_cts);
            // String Length counts UTF-16 units, matching the byte arrays written below.
            context.Write((ushort)_tableStyle.Length);
            context.Write((ushort)_pivotStyle.Length);
            byte[] b = Encoding.Unicode.GetBytes(_tableStyle);
            context.Write(b);
            context.Write(Encoding.Unicode.GetBytes(_pivotStyle));
        }

        public override void Apply(BiffReaderWorkbookContext context)
        {
        }
    }
}
