/*
 * Converts a single conditional-formatting rule to and from a BIFF CF record. On the write path,
 * the rule constructor picks a condition type, a comparison function, a differential style and a
 * first formula from the rule's runtime type, and WriteContent emits them. On the read path, the
 * parameterless constructor and ReadContent fill the same fields, and Apply attaches the record to
 * the CondFmt record currently held by the reader context. ToRule later rebuilds a rule object
 * from this record plus an optional CFEx record, which supplies template parameters and a
 * priority. GetComparisonFunction is the shared mapping from rule and operator to the stored
 * comparison byte.
 */
using System;
using System.Linq;
using AlroRia.Spreadsheet;
using System.Diagnostics;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Each instance holds one rule's condition type, comparison function, style and one or two
    /// parsed formulas. An instance is built either from a rule, for writing, or empty and then
    /// filled by ReadContent, for reading.
    /// </summary>
    internal class CFRecord : WorksheetLevelRecord
    {
        /// <summary>
        /// Dispatches on the rule's runtime type. Every supported branch sets ct, cp, rgbdxf and
        /// rgce1, and none sets rgce2, so a record built here always writes a second formula length
        /// of 0. Any rule type not matched throws NotSupportedException before anything is written.
        /// Each formula expression is converted through GetFormulaValue together with topLeftCell.
        /// </summary>
        public CFRecord(ConditionalFormattingRule rule, BiffWriterWorkbookContext context, Cell topLeftCell)
        {
            // Formula-only rules store no comparison (cp None) and mark the record as Rgce1Only,
            // so a reader treats rgce1 as a boolean condition.
            if (rule is ExpressionFormattingRule)
            {
                var efr = (ExpressionFormattingRule)rule;
                ct = ConditionType.Rgce1Only; 
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(efr.DifferentialStyleRecord, context);
                var efp = efr.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is CellIsFormattingRule)
            {
                var cifr = (CellIsFormattingRule)rule;
                var cifp = cifr.FormulaObject1;
                rgbdxf.SetFromDifferencialStyleRecord(cifr.DifferentialStyleRecord, context);
                // GetComparisonFunction runs before the switch below. For an operator such as
                // GreaterThan, the NotImplementedException therefore comes from that call, and the
                // matching case in this switch is never reached.
                cp = GetComparisonFunction(rule);
                switch (cifr.Operator)
                {
                    // LessThan stores condition type Both with a single formula. The comparison is
                    // carried by cp (LessThanV1), and rgce1 is the value the cell is compared
                    // against.
                    case ConditionalFormattingOperator.LessThan:
                        ct = ConditionType.Both;
                        rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, cifp.Expression, topLeftCell);
                        break;
                    case ConditionalFormattingOperator.EqualTo:
                        // EqualTo is written with condition type Both (0x01), as is LessThan
                        // above.
                        ct = ConditionType.Both;
                        rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, cifp.Expression, topLeftCell);
                        break;
                    // These operators throw here and in GetComparisonFunction. Supporting one
                    // means adding a case in both places, and for Between and NotBetween also
                    // filling rgce2 so its length and tokens are written.
                    case ConditionalFormattingOperator.NotEqualTo:
                    case ConditionalFormattingOperator.GreaterThanOrEqualTo:
                    case ConditionalFormattingOperator.GreaterThan:
                    case ConditionalFormattingOperator.LessThanOrEqualTo:
                    case ConditionalFormattingOperator.Between:
                    case ConditionalFormattingOperator.NotBetween:
                    case ConditionalFormattingOperator.ContainsText:
                    case ConditionalFormattingOperator.NotContains:
                    case ConditionalFormattingOperator.BeginsWith:
                    case ConditionalFormattingOperator.EndsWith:
                        throw new NotImplementedException();
                    default:
                        throw new NotSupportedException();
                }
            } else if (rule is AboveAverageFormattingRule) {
                AboveAverageFormattingRule r = (AboveAverageFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                Debug.WriteLine(".");
                Contract.Assert(r != null);
                Contract.Assert(r.FormulaObject1 != null);
                var efp = r.FormulaObject1;
                Contract.Assert(efp != null);
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is BeginsWithFormattingRule) {
                var r = (BeginsWithFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is EndsWithFormattingRule) {
                var r = (EndsWithFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is ContainsTextFormattingRule){
                var r = (ContainsTextFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                // This branch is the only one that tolerates a missing formula. When
                // FormulaObject1 is null, rgce1 stays null, and WriteContent asserts that rgce1 is
                // set.
                if (efp != null) rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is NotContainsTextFormattingRule) {
                var r = (NotContainsTextFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is ContainsBlankFormattingRule) {
                var r = (ContainsBlankFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is ContainsErrorsFormattingRule) {
                var r = (ContainsErrorsFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is DuplicateValuesFormattingRule) {
                var r = (DuplicateValuesFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else if (rule is UniqueValuesFormattingRule) {
                var r = (UniqueValuesFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            }else if (rule is NotContainsBlanksFormattingRule || rule is NotContainsErrorsFormattingRule) {
                var r = (StandardConditionalFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            }else if (rule is TimePeriodFormattingRule) {
                var r = (StandardConditionalFormattingRule)rule;
                ct = ConditionType.Rgce1Only;
                cp = CFComparisonFunction.None;
                rgbdxf.SetFromDifferencialStyleRecord(r.DifferentialStyleRecord, context);
                var efp = r.FormulaObject1;
                rgce1 = GetFormulaValue<CFParsedFormulaNoCCE>(context, efp.Expression, topLeftCell);
            } else throw new NotSupportedException(rule.ToString());
        }

        /// <summary>
        /// Used when reading. All fields stay at their defaults until ReadContent fills them.
        /// </summary>
        public CFRecord()
        {
        }

        /// <summary>
        /// First parsed formula. WriteContent asserts it is non-null and always writes it.
        /// </summary>
        private CFParsedFormulaNoCCE rgce1;
        /// <summary>
        /// Comparison function stored as one byte. None means the formula itself is the condition.
        /// ToNakedRule switches on this value to choose the rule type.
        /// </summary>
        private CFComparisonFunction cp;
        /// <summary>
        /// Condition type written as one byte ahead of cp. ReadContent stores it, but ToNakedRule
        /// does not consult it.
        /// </summary>
        private ConditionType ct;
        /// <summary>
        /// Differential style. It is written after the two formula lengths and before the formula
        /// tokens, and it is read back in the same position.
        /// </summary>
        private DXFN rgbdxf;
        /// <summary>
        /// Second formula. It is used only by the Between and NotBetween comparisons when
        /// rebuilding a rule. ReadContent always creates it, while the rule constructor never sets
        /// it.
        /// </summary>
        private CFParsedFormulaNoCCE rgce2;

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.CF; }
        }


        /// <summary>
        /// Returns None for every recognised rule type except CellIsFormattingRule. For that type,
        /// LessThan maps to LessThanV1 and EqualTo to EqualV1. The other listed operators throw
        /// NotImplementedException, and unlisted ones throw NotSupportedException. An unrecognised
        /// rule type throws NotImplementedException carrying the rule's text, whereas the
        /// constructor throws NotSupportedException in that case.
        /// </summary>
        internal static CFComparisonFunction GetComparisonFunction(ConditionalFormattingRule rule)
        {
            if (rule is ExpressionFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is CellIsFormattingRule) {
                CellIsFormattingRule cifr = (CellIsFormattingRule)rule;
                switch (cifr.Operator)
                {
                    case ConditionalFormattingOperator.LessThan:
                        return CFComparisonFunction.LessThanV1;
                    case ConditionalFormattingOperator.EqualTo:
                        return CFComparisonFunction.EqualV1;
                    case ConditionalFormattingOperator.NotEqualTo:
                    case ConditionalFormattingOperator.GreaterThanOrEqualTo:
                    case ConditionalFormattingOperator.GreaterThan:
                    case ConditionalFormattingOperator.LessThanOrEqualTo:
                    case ConditionalFormattingOperator.Between:
                    case ConditionalFormattingOperator.NotBetween:
                    case ConditionalFormattingOperator.ContainsText:
                    case ConditionalFormattingOperator.NotContains:
                    case ConditionalFormattingOperator.BeginsWith:
                    case ConditionalFormattingOperator.EndsWith:
                        throw new NotImplementedException();
                    default:
                        throw new NotSupportedException();
                }
            } else if (rule is AboveAverageFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is BeginsWithFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is EndsWithFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is ContainsTextFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is NotContainsTextFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is ContainsBlankFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is ContainsErrorsFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is DuplicateValuesFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is UniqueValuesFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is NotContainsBlanksFormattingRule || rule is NotContainsErrorsFormattingRule) {
                return CFComparisonFunction.None;
            } else if (rule is TimePeriodFormattingRule) {
                return CFComparisonFunction.None;
            } else throw new NotImplementedException(rule.ToString());
        }

        /// <summary>
        /// Requires a CondFmt record to have been applied earlier so that CurrentCondFmtRecord
        /// refers to it. The cast fails if that property holds any other record type. CF records
        /// are appended in the order they are read.
        /// </summary>
        internal override void Apply(BiffReaderWorksheetContext context)
        {
            ((CondFmtRecord)context.CurrentCondFmtRecord).CFRecords.Add(this);
        }

        /// <summary>
        /// Builds the bare rule first, then attaches its style, derived from rgbdxf together with
        /// the CFEx record. Priority is copied only when a CFEx record exists; otherwise it keeps
        /// the rule's default.
        /// </summary>
        public static StandardConditionalFormattingRule ToRule(BiffReaderWorksheetContext context, Cell target, CFRecord cfRecord, CFExRecord cfExRecord)
        {
            StandardConditionalFormattingRule cfre = ToNakedRule(context, cfRecord, cfExRecord, target);
            cfre.DifferentialStyleRecord = cfRecord.rgbdxf.ToDifferencialStyleRecord(context.WorkbookContext, cfExRecord);
            if (cfExRecord != null) cfre.Priority = cfExRecord.rgbContent.ipriority;
            return cfre;
        }
        /// <summary>
        /// Chooses the rule type from cp. With None, a CFEx record carrying averages or text
        /// template parameters yields the matching specialised rule. Any other case with None falls
        /// through to a plain expression rule. Every other cp value yields a CellIsFormattingRule
        /// with the matching operator.
        /// </summary>
        private static StandardConditionalFormattingRule ToNakedRule(BiffReaderWorksheetContext context, CFRecord cfRecord, CFExRecord cfExRecord, Cell target)
        {
            switch (cfRecord.cp) { 
                case CFComparisonFunction.None:
                    if (cfExRecord != null)
                    {
                        // A CFEx record whose template parameters are neither averages nor text
                        // leaves this block and is rebuilt as an expression rule below.
                        var templateParams = cfExRecord.TemplateParameters;
                        if (templateParams is CFExAveragesTemplateParams)
                        {
                            var p = (CFExAveragesTemplateParams)templateParams;
                            // For averages templates, only the formula is restored into the rule.
                            AboveAverageFormattingRule averageRule = new AboveAverageFormattingRule()
                            {
                                FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                            };
                            return averageRule;
                        }
                        else if (templateParams is CFExTextTemplateParams)
                        {
                            var p = (CFExTextTemplateParams)templateParams;
                            // The formula is converted once and shared. It becomes the rule's
                            // FormulaObject1 and is also the source for the rule's Text value.
                            var tt = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target);
                            var text = ExtractString(tt, p.TextRuleType);
                            // The text rule type from the template parameters decides which of the
                            // four text rules is built. Any other value throws
                            // NotSupportedException.
                            switch (p.TextRuleType)
                            {
                                case TextTemplateParamsType.TextBeginsWith:
                                    return new BeginsWithFormattingRule()
                                    {
                                        FormulaObject1 = tt,
                                        Text = text
                                    };
                                case TextTemplateParamsType.TextContains:
                                    return new ContainsTextFormattingRule()
                                    {
                                        FormulaObject1 = tt,
                                        Text = text
                                    };
                               
                                case TextTemplateParamsType.TextDoesNotContain:
                                    return new NotContainsTextFormattingRule()
                                    {
                                        FormulaObject1 = tt,
                                        Text = text
                                    };
                                case TextTemplateParamsType.TextEndsWith:
                                    return new EndsWithFormattingRule()
                                    {
                                        FormulaObject1 = tt,
                                        Text = text
                                    };
                                default:
                                    throw new NotSupportedException();
                            }
                        }
                    }
                    // This is the only branch that converts rgce1 through a CFFormulaContext
                    // wrapping the target. All other branches pass the target cell directly.
                    Expression e = cfRecord.rgce1.GetExpression(context, new CFFormulaContext(target));
                    Debug.WriteLine("Getting cf");
                    Debug.WriteLine(e.GetText(new TextContext(new CellEvaluationContext(target))));
                   ExpressionFormattingRule efr = new ExpressionFormattingRule()
                    {
                        FormulaObject1 = new CellExpressionFormula(e, target)
                    };
                    return efr;
                // Single-operand comparisons map each V1 comparison value back to the
                // corresponding operator, with rgce1 as the compared value.
                case CFComparisonFunction.LessThanV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.LessThan,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.EqualV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.EqualTo,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.NotEqualToV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.NotEqualTo,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.GreaterThanOrEqualToV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.GreaterThanOrEqualTo,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.GreaterThanV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.GreaterThan,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.LessThanOrEqualToV1:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.LessThanOrEqualTo,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target)
                    };
                // The two range comparisons are the only cases that read rgce2, as the second
                // bound.
                case CFComparisonFunction.Between:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.Between,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target),
                        FormulaObject2 = new CellExpressionFormula(cfRecord.rgce2.GetExpression(context, target), target)
                    };
                case CFComparisonFunction.NotBetween:
                    return new CellIsFormattingRule()
                    {
                        Operator = ConditionalFormattingOperator.NotBetween,
                        FormulaObject1 = new CellExpressionFormula(cfRecord.rgce1.GetExpression(context, target), target),
                        FormulaObject2 = new CellExpressionFormula(cfRecord.rgce2.GetExpression(context, target), target)
                    };
                // Comparison values not listed above throw NotSupportedException rather than
                // producing a rule.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns null when the whole formula is a boolean constant. Otherwise it returns the
        /// first string constant found among all of the formula's expressions. For a formula whose
        /// only string literal is "abc", the result is "abc". If the formula contains no string
        /// constant, First throws InvalidOperationException.
        /// </summary>
        private static string ExtractString(CellExpressionFormula formulaObject1, TextTemplateParamsType type)
        {
            Expression e = formulaObject1.Expression;
            if (e is BooleanConstantExpression) return null;
            var list = e.GetSubExpressions().ToList();
            Debug.WriteLine(e.ToString());
            var cstr = e.GetAllExpressions().OfType<StringConstantExpression>().First();
            return cstr.StringValue;
        }
        /// <summary>
        /// Writes the layout that ReadContent expects: the ct byte, the cp byte, the rgce1 token
        /// length, the rgce2 token length, the style block, then the rgce1 tokens and finally the
        /// rgce2 tokens. The lengths come before the style and tokens so a reader knows how many
        /// bytes each formula takes. For example, a 7-byte rgce1 and no rgce2 writes lengths 7 and
        /// 0 followed by only the rgce1 tokens.
        /// </summary>
        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            Contract.Assert(rgce1 != null);
            context.Write((byte)ct);
            context.Write((byte)cp);
            // The length is computed with the same Default context type that WriteMe uses below.
            // That keeps the declared byte count equal to the bytes actually emitted.
            ushort len = rgce1.TotalTokenByteLength(FormulaReadContextType.Default);
            context.Write(len);
            len = rgce2 != null ?
                rgce2.TotalTokenByteLength(FormulaReadContextType.Default) :
                (ushort)0;
            context.Write(len);
            rgbdxf.Write(context.Writer);
            rgce1.WriteMe(new FormulaWriteContext(context.Writer, FormulaReadContextType.Default));
            if(rgce2 != null) rgce2.WriteMe(new FormulaWriteContext(context.Writer, FormulaReadContextType.Default));
        }
        /// <summary>
        /// Reads fields in exactly the order WriteContent writes them. ccn1 and ccn2 are the byte
        /// counts for the two formulas and tell each ReadMe how many token bytes to consume. rgce2
        /// is always created, even when ccn2 is 0.
        /// </summary>
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            ct = (ConditionType)context.ReadByte();
            cp = (CFComparisonFunction)context.ReadByte();
            ushort ccn1, ccn2;
            ccn1 = context.ReadUInt16();
            ccn2 = context.ReadUInt16();
            // The style block must be read fully before the formulas. Any size mismatch here would
            // shift where the formula tokens start.
            rgbdxf.Read(context.Reader);
            rgce1 = new CFParsedFormulaNoCCE();
            rgce1.ReadMe(new FormulaReadContext(
               context.Reader, FormulaReadContextType.Default),
               ccn1);
            rgce2 = new CFParsedFormulaNoCCE();
            rgce2.ReadMe(new FormulaReadContext(
               context.Reader, FormulaReadContextType.Default),
               ccn2);
        }
        /// <summary>
        /// The values match the single byte that WriteContent writes and ReadContent casts back.
        /// </summary>
        private enum ConditionType:byte{
            Rgce1Only = 0x02,
            Both = 0x01
        }
    }
}
