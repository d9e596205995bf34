/*
 * Converts one conditional-format value object between the workbook model and its binary record
 * form. The model-side constructor maps the type through ToBiff and parses formula text into a
 * CFVOParsedFormula or takes a number. Write then emits the type byte, the formula and an optional
 * double. Read consumes the same layout, and ToCondition maps back through FromBiff and turns the
 * number or formula into text. Read or the model-side constructor must run before Write or
 * ToCondition, because the parameterless constructor leaves the formula unset.
 */
using System;
using System.IO;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class CFVO
    {
        /// <summary>
        /// A formula's text is read on the cell's sheet and its references are written for the
        /// cell.
        /// </summary>
        public CFVO(ConditionalFormatValueObject conditionalFormatValueObject, BiffWriterWorkbookContext context, Cell cell)
        {
            cfvoType = ToBiff(conditionalFormatValueObject.Type);
            // Non-formula types still get an empty formula, so Write always has a formula to emit.
            fmla = cfvoType == CFVOType.FormulaResult
                ? ParsedFormulaBase.GetFormulaValue<CFVOParsedFormula>(context, new GenericParser().Parse(conditionalFormatValueObject.Value, cell.Worksheet), cell)
                : new CFVOParsedFormula();

            // Only a formula gets tokens, so every other type but minimum and maximum gets a
            // number here; text that does not parse as a double is stored as 0.
            if(fmla.TokenCount == 0 && cfvoType != CFVOType.Minimum && cfvoType != CFVOType.Maximum)
            {
                double val;
                if (double.TryParse(conditionalFormatValueObject.Value, out val))
                    numValue = val;
                else
                    numValue = 0;
            }
        }
        public CFVO()
        {

        }
        /// <summary>
        /// Any model type outside the six cases throws NotSupportedException, so construction fails
        /// for it.
        /// </summary>
        private static CFVOType ToBiff(ConditionalFormatValueObjectType value)
        {
            switch (value)
            {
                case ConditionalFormatValueObjectType.Formula:
                    return CFVOType.FormulaResult;
                case ConditionalFormatValueObjectType.Maximum:
                    return CFVOType.Maximum;
                case ConditionalFormatValueObjectType.Minimum:
                    return CFVOType.Minimum;
                case ConditionalFormatValueObjectType.Number:
                    return CFVOType.X;
                case ConditionalFormatValueObjectType.Percent:
                    return CFVOType.MinimumPlusXPercent;
                case ConditionalFormatValueObjectType.Percentile:
                    return CFVOType.MinimumInXPercentile;
                default:
                    throw new NotSupportedException();
            }
        }
        CFVOType cfvoType;
        CFVOParsedFormula fmla;
        /// <summary>
        /// Null means the record has no number; Write emits the double only when this is set.
        /// </summary>
        double? numValue;
        /// <summary>
        /// Reads the type byte and the length-prefixed formula, then a double only when the formula
        /// has no tokens and the type is neither minimum nor maximum. The constructor uses the same
        /// test, so records it builds read back with the same layout.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            cfvoType = (CFVOType)reader.ReadByte();
            fmla = new CFVOParsedFormula();
            fmla.Read(reader);
            if (fmla.TokenCount == 0 && cfvoType != CFVOType.Minimum && cfvoType != CFVOType.Maximum)
                numValue = reader.ReadDouble();
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)cfvoType);
            fmla.Write(writer);
            if (numValue != null)
                writer.Write(numValue.Value);
        }
        /// <summary>
        /// Gives the value's text: the number when one was stored, otherwise the formula rendered
        /// on the context's worksheet, or null when the formula yields no expression. For example,
        /// a stored 50 with type MinimumInXPercentile becomes a Percentile value of "50".
        /// </summary>
        public ConditionalFormatValueObject ToCondition(BiffReaderWorksheetContext context)
        {
            string val; 
            if (numValue != null)
                val = numValue.Value.ToString();
            else
            {
                var exp = fmla.GetExpression(context.ParentContext);
                if (exp != null)
                    val = exp.GetText(new Expressions.TextContext(new WorksheetEvaluationContext(context.Worksheet)));
                else
                    val = null;
            }

            var conditionalFormatValueObject = new ConditionalFormatValueObject(FromBiff(cfvoType), val);
            return conditionalFormatValueObject;
        }

        /// <summary>
        /// An unknown type byte from the file surfaces here as NotSupportedException, not in Read.
        /// </summary>
        private static ConditionalFormatValueObjectType FromBiff(CFVOType value)
        {
            switch (value)
            {
                case CFVOType.FormulaResult:
                    return ConditionalFormatValueObjectType.Formula;
                case CFVOType.Maximum:
                    return ConditionalFormatValueObjectType.Maximum;
                case CFVOType.Minimum:
                    return ConditionalFormatValueObjectType.Minimum;
                case CFVOType.MinimumInXPercentile:
                    return ConditionalFormatValueObjectType.Percentile;
                case CFVOType.MinimumPlusXPercent:
                    return ConditionalFormatValueObjectType.Percent;
                case CFVOType.X:
                    return ConditionalFormatValueObjectType.Number;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
