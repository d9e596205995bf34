/*
 * Reads, writes and applies one workbook style entry, which links a style name or built-in style
 * id to an XF index. Create builds the entry from a CellStyle for writing. ReadContent decodes the
 * entry from a stream. Apply turns the decoded entry into a CellStyle in the workbook, checking
 * the next record for an extension that may supply a built-in id.
 */
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class BiffStyleRecord : WorkbookLevelRecord
    {
        ushort _xfId;
        bool _isBuiltIn;
        byte _builtInId;
        byte _rowColumnLevel;
        XLUnicodeString _name;

        public static BiffStyleRecord Create(CellStyle style, BiffWriterWorkbookContext context)
        {
            BiffStyleRecord record = new BiffStyleRecord();
            // The XF index comes from the writer context's table keyed by the style's formatting
            // record, so that record must already be registered there before this runs.
            record._xfId = context.StyleStyleRecordTable[style.Record];

            if (style.IsBuiltIn)
            {
                record.IsBuiltIn = true;
                // _rowColumnLevel is not set here, so a built-in style is written with a level
                // byte of 0.
                record._builtInId = (byte)style.BuiltInId.Value;
            }
            else
            {
                record._name = (XLUnicodeString)style.Name;
            }

            return record;
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Style; }
        }

        public bool IsBuiltIn
        {
            get
            {
                return _isBuiltIn;
            }
            private set
            {
                _isBuiltIn = value;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            ushort r = _xfId;
            // Bit 15 marks a built-in style. XF index 5 for a built-in style, for example, is
            // written as 0x8005.
            if (_isBuiltIn) r |= 0x8000;
            context.WriteUInt16(r);
            if (_isBuiltIn)
            {
                context.Write(_builtInId);
                context.Write(_rowColumnLevel);
            }
            else
            {
                _name.Write(context);
            }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            ushort xf = context.ReadUInt16();
            // Only the low 12 bits are kept as the XF index, so bits 12 to 14 are dropped. A value
            // of 0x8005 gives index 5 with the built-in flag set.
            _xfId = (ushort)(xf & 0xFFF);
            _isBuiltIn = ((xf & 0x8000) != 0);



            if (_isBuiltIn)
            {
                _builtInId = context.ReadByte();
                _rowColumnLevel = context.ReadByte();
            }
            else
            {
                _name.Read(context.Reader);
            }
        }

        public override void Apply(BiffReaderWorkbookContext context)
        {
            // A StyleExt record that directly follows can supply a built-in id even when this
            // record's own flag is clear.
            StyleExtRecord se = Next as StyleExtRecord;

            AlroRia.Spreadsheet.CellStyle style;

            byte? builtInId = null;
            if (IsBuiltIn) builtInId = _builtInId;
            else if (se != null)
            {
                builtInId = se.BuiltInId;
            }

            if (builtInId != null)
            {
                style = new AlroRia.Spreadsheet.CellStyle();
                style.SetBuiltInId(builtInId.Value, context.Workbook);
            }
            else
            {
                style = new AlroRia.Spreadsheet.CellStyle((string)_name);

            }

            // When no formatting record exists for _xfId, the style is built but never added to
            // the workbook.
            AlroRia.Spreadsheet.StyleFormattingRecord fmt = context.GetStyleFormattingRecord(_xfId);

            if (fmt == null)
            {
            }
            else
            {
                // A formatting record already owned by another style is copied, so each style
                // holds its own record.
                if (fmt.Style != null)
                {
                    AlroRia.Spreadsheet.StyleFormattingRecord sfr = new AlroRia.Spreadsheet.StyleFormattingRecord();
                    sfr.CopyFrom(fmt);
                    fmt = sfr;
                }

                style.Record = fmt;

                context.Workbook.StyleSheet.Styles.Add(style);


                System.Diagnostics.Contracts.Contract.Assert(context.Workbook.Styles.Any(s => s == style));
            }
        }

    }
}
