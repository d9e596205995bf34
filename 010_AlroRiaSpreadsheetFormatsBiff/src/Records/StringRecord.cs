/*
 * Carries a string formula result. Apply hands it to the record read just before, which must be a
 * formula record, and looks through an ArrayRecord to its formula record. Reading and writing
 * delegate to XLUnicodeString.
 */
using System;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class StringRecord : WorksheetLevelRecord
    {
        public StringRecord(string value)
            : base()
        {
            _value = (XLUnicodeString)value;
        }

        public StringRecord() { }

        XLUnicodeString _value;

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            var fm = context.PreviousRecord;
            // An ArrayRecord holds its formula record, so the result is passed on to that.
            if (fm is ArrayRecord)
                fm = ((ArrayRecord)fm).FormulaRecord;
            var formulaReccord = fm as IFormulaRecord;
            if (formulaReccord != null)
                formulaReccord.FormulaResult = (string)_value;
            else
                System.Diagnostics.Contracts.Contract.Assert(false, "wrong record");
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.String; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _value.Write(context);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _value.Read(context.Reader);
        }
    }
}
