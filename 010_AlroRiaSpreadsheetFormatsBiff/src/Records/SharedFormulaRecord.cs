/*
 * Stores a formula shared across a cell range, as its range address plus parsed tokens. Writing
 * puts the address, two zero bytes and the formula; reading takes the address, skips those two
 * bytes and parses the formula. Apply queues the conversion of the tokens back to an expression as
 * a SharedFormula action, tied to the range's top-left cell.
 */
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class SharedFormulaRecord : WorksheetLevelRecord, IFormulaRecord
    {
        public SharedFormulaRecord(SharedExpression sharedExpression, BiffWriterWorkbookContext context, Cell cell)
        {
            _address = (RangeAddress8)(sharedExpression.Address);
            // Tokens are built from the top-left expression, relative to the given cell.
            _formula = ParsedFormulaBase.GetFormulaValue<SharedParsedFormula>(context, sharedExpression.TopLeftExpression, cell);
        }

        public SharedFormulaRecord() { }

        RangeAddress8 _address;
        SharedParsedFormula _formula;
        public object FormulaResult { get; set; }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.ShrFmla; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _address.Write(context.Writer);
            context.Write((byte)0);
            context.Write((byte)0);
            _formula.Write(context.Writer);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _address.Read(context.Reader);
            context.ReadUInt16();
            _formula = new SharedParsedFormula();
            _formula.Read(new FormulaReadContext(context.Reader, FormulaReadContextType.Default));
        }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            var address = (RangeAddress)_address;
            var cell = context.Worksheet[address.TopLeft];
            // The cell is resolved now, but building the expression and adding it to
            // SharedFormulas wait until the SharedFormula actions are run.
            context.WorkbookContext.GetActions(ActionType.SharedFormula).Add((param0) =>
            {
                context.SharedFormulas.Add(new SharedExpression(address, _formula.GetExpression(context, cell)));
            });
        }
    }
}
