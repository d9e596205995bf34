/*
 * Converts one data-validation rule between the worksheet model and its binary record. On reading,
 * the fields come from a packed 32-bit options word, four strings, two formulas and a range list,
 * and Apply turns them into a DataValidation on the worksheet. On writing, the constructor fills
 * the same fields from a DataValidation, and WriteWriter emits them in the order ReadReader
 * consumes. Both paths order the strings as prompt title, error title, prompt, error.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    // XLUnicodeStringNoCch strPrompt, XLUnicodeStringNoCch strErr, CellRangeAddressList Ref
    internal class DvRecord : WorksheetLevelRecord
    {
        private XLUnicodeString Error,
            ErrorTitle,
            Prompt,
            PromptTitle;

        private DataValidationErrorStyle errStyle;

        private DataValidationOperator typOperator;

        private bool fAllowBlank;

        private bool fStrLookup;

        private bool fSuppressCombo;

        private DVParsedFormula formula1, formula2;

        private DataValidationImeMode mdImeMode;

        private SqRefU sqref;

        private DataValidationType valType;

        private uint reserved;

        private bool fShowInputMsg, fShowErrorMsg;

        /// <summary>
        /// Precondition: _formula1 must be a non-null ExpressionFormula, while _formula2 may be
        /// null and then stays null. Both formulas are parsed relative to the range's top-left
        /// cell.
        /// </summary>
        public DvRecord(DataValidation dataValidation, BiffWriterWorkbookContext context)
        {
            typOperator = dataValidation.Operator;
            valType = dataValidation.Type;
            this.Error = ToXlUnicodeString(dataValidation.Error);
            ErrorTitle = ToXlUnicodeString(dataValidation.ErrorTitle);
            errStyle = dataValidation.ErrorStyle;
            fAllowBlank = dataValidation.AllowBlank;
            ExpressionFormula ef = (ExpressionFormula)dataValidation._formula1;
            formula1 = ParsedFormulaBase.GetFormulaValue<DVParsedFormula>(context, ef.Expression, dataValidation.Range.TopLeftCell);
            ExpressionFormula ef2 = (ExpressionFormula)dataValidation._formula2;
            if(ef2 != null) formula2 = ParsedFormulaBase.GetFormulaValue<DVParsedFormula>(context, ef2.Expression, dataValidation.Range.TopLeftCell);
            fShowErrorMsg = dataValidation.ShowErrorMessage;
            fShowInputMsg = dataValidation.ShowInputMessage;
            // On this path string lookup is always stored as false and reserved stays zero,
            // whatever the source holds.
            fStrLookup = false;
            // The record stores "suppress" while the model stores "visible", so the value is
            // inverted here and again in ToDataValidation.
            fSuppressCombo = !dataValidation.DropDownVisible;
            mdImeMode = dataValidation.ImeMode;
            Prompt = ToXlUnicodeString(dataValidation.Prompt);
            PromptTitle = ToXlUnicodeString(dataValidation.PromptTitle);
            sqref = SqRefU.FromRange(dataValidation.Range);
        }

        /// <summary>
        /// A null text becomes the one-character string "\0" before conversion, so each of the four
        /// strings has a value to write.
        /// </summary>
        private XLUnicodeString ToXlUnicodeString(string str)
        {
            if (str == null) str = "\0";
            return (XLUnicodeString)str;
        }

        public DvRecord()
            : base()
        {

        }

        /// <summary>
        /// Bits 0-3 hold the type, 4-6 error style, 7 string lookup, 8 allow blank, 9 suppress
        /// drop-down and 10-17 IME mode. Then bit 18 is show input, 19 show error, 20-23 operator
        /// and 24-31 reserved. For example, type 3 with allow blank and show error set, other
        /// fields zero, gives 3 | 0x100 | 0x80000 = 0x80103.
        /// </summary>
        private uint FirstLine
        {
            get
            {
                uint first = 0;
                first |= (uint)valType;
                first |= (uint)errStyle << 4;
                if(fStrLookup) first |= 1<<7;
                if (fAllowBlank) first |= 1 << 8;
                if (fSuppressCombo) first |= 1 << 9;
                first |= ((uint)mdImeMode) << 10;
                if (fShowInputMsg) first |= 1 << 18;
                if (fShowErrorMsg) first |= 1 << 19;
                first |= ((uint)typOperator) << 20;
                // Keeping the bits read into reserved lets a read-then-write round trip reproduce
                // bits 24-31.
                first |= reserved << 24;
                return first;
            }
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Dv; }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            ReadReader(context.Reader);
        }

        private void ReadReader(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(
                new Action<DvRecord, BinaryReader>((t, r) => t.ReadReader(r)),
                new Action<DvRecord, BinaryWriter>((t, w) => t.WriteWriter(w)),
                reader, this);
            uint first = reader.ReadUInt32();
            // These masks and shifts mirror FirstLine exactly, which is what lets the following
            // assert hold.
            valType = (DataValidationType)(first & 0xF);
            errStyle = (DataValidationErrorStyle)((first >> 4) & 0x7);
            fStrLookup = ((first >> 7) & 0x1) != 0;
            fAllowBlank = ((first >> 8) & 0x1) != 0;
            fSuppressCombo = ((first >> 9) & 0x1) != 0;
            mdImeMode = (DataValidationImeMode)((first >> 10) & 0xFF);
            fShowInputMsg = ((first >> 18) & 0x1) != 0;
            fShowErrorMsg = ((first >> 19) & 0x1) != 0;
            typOperator = (DataValidationOperator)((first >> 20) & 0xF);
            reserved = first >> 24;
            System.Diagnostics.Contracts.Contract.Assert(first == FirstLine);
            PromptTitle.Read(reader);
            ErrorTitle.Read(reader);
            Prompt.Read(reader);
            Error.Read(reader);
            // Both formulas are always read. ToDataValidation attaches the second one only if its
            // expression comes back non-null.
            formula1 = new DVParsedFormula();
            formula1.ReadMe(reader);
            formula2 = new DVParsedFormula();
            formula2.ReadMe(reader);
            sqref = new SqRefU();
            sqref.Read(reader);
        }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            var dv = ToDataValidation(context);
            context.Worksheet.DataValidations.Add(dv);
        }

        private DataValidation ToDataValidation(BiffReaderWorksheetContext context)
        {
            // String lookup and the reserved bits are not carried into the model. The four strings
            // pass through CleanString before they are assigned.
            var dv = new DataValidation()
            {
                Type = valType,
                AllowBlank = fAllowBlank,
                    _formula1 = new WorksheetExpressionFormula(formula1.GetExpression(context.WorkbookContext), context.Worksheet),
                    Error = Error.CleanString(),
                    ErrorTitle = ErrorTitle.CleanString(),
                    DropDownVisible = !fSuppressCombo,
                    Range = sqref.ToRange(context.Worksheet),
                    Operator = typOperator,
                    ShowErrorMessage = fShowErrorMsg,
                    ShowInputMessage = fShowInputMsg,
                    Prompt = Prompt.CleanString(),
                    PromptTitle = PromptTitle.CleanString(),
                    ErrorStyle = errStyle,
                    ImeMode = mdImeMode
            };
            var formula2Exp = formula2.GetExpression(context.WorkbookContext);
            if (formula2Exp != null) dv._formula2 = new WorksheetExpressionFormula(formula2Exp, context.Worksheet);
            return dv;
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            WriteWriter(context.Writer);
        }

        private void WriteWriter(BinaryWriter writer)
        {
            long end = writer.BaseStream.Position;
            writer.Write(FirstLine);
            PromptTitle.Write(writer);
            ErrorTitle.Write(writer);
            Prompt.Write(writer);
            Error.Write(writer);
            formula1.WriteMe(writer);
            // With no second formula, the writer emits the same two 16-bit header fields
            // DVParsedFormula would, a zero token length followed by 0x33, and no tokens.
            if (formula2 == null)
            {
                writer.Write((ushort)0);
                writer.Write((ushort)0x33);
            }
            else formula2.WriteMe(writer);
            // The range list comes last, matching the read order in ReadReader.
            sqref.Write(writer);
        }

    }
}
