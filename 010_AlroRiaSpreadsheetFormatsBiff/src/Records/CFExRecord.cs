/*
 * Represents the extension record that attaches extra settings to a conditional format identified
 * by nID. For writing, the constructor builds the reference header from the range and picks a
 * template parameter block by the rule's concrete type. It then builds the CFExNonCF12 content and
 * adds colour properties from the rule's differential style. For reading, ReadContent parses the
 * header, the CF12 flag, the id and, for non-CF12 records, the content. Apply then attaches the
 * record to the matching conditional format, and WriteContent emits the same layout in the same
 * order.
 */
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;
using System;
using System.Collections.Generic;
using System.IO;
using AlroRia.Core;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal partial class CFExRecord : WorksheetLevelRecord
    {
        /// <summary>
        /// Reference header carrying the record type, the FRT flags and the Ref8 range that the
        /// rule covers.
        /// </summary>
        private FrtRefHeaderU frtRefHeaderU;
        /// <summary>
        /// When set, only the header, flag and id are stored, and rgbContent is neither read nor
        /// written.
        /// </summary>
        private bool fIsCF12;
        /// <summary>
        /// Links the record to its conditional format through the worksheet context in Apply, and
        /// is written back unchanged.
        /// </summary>
        private UInt16 nID;
        internal CFExNonCF12 rgbContent;

        public CFExRecord(Range range, StandardConditionalFormattingRule rule, ushort id, BiffWriterWorkbookContext context)
        {
            frtRefHeaderU = new FrtRefHeaderU()
            {
                rt = 2171,
                grbitFrt = FrtFlags.fFrtAlert,
                ref8 = (Ref8) range.Address
            };
            nID = id;
            CFExTemplateParams templateParams;
            // The template block is chosen by testing the rule's runtime type in this order, so a
            // rule class derived from a type listed earlier takes that earlier branch.
            if (rule is AboveAverageFormattingRule)
            {
                templateParams = new CFExAveragesTemplateParams();
            }
            else if (rule is BeginsWithFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.BeginsWith);
            else if (rule is EndsWithFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.EndsWith);
            else if (rule is ContainsTextFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.ContainsText);
            else if (rule is NotContainsTextFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.DoesNotContainsText);
            else if (rule is ContainsBlankFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.ContainsText);
            else if (rule is NotContainsBlanksFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.DoesNotContainsText);
            else if (rule is ContainsErrorsFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.ContainsText);
            else if (rule is NotContainsErrorsFormattingRule)
                templateParams = new CFExTextTemplateParams(TextTemplateParamsType.DoesNotContainsText);
            else if (rule is CellIsFormattingRule)
                templateParams = new CFExDefaultTemplateParams();
            else if (rule is ExpressionFormattingRule)
                templateParams = new CFExDefaultTemplateParams();
            else if (rule is DuplicateValuesFormattingRule)
                templateParams = new CFExDefaultTemplateParams();
            else if (rule is UniqueValuesFormattingRule)
                templateParams = new CFExDefaultTemplateParams();
            else if (rule is TimePeriodFormattingRule)
                templateParams = new CFExDefaultTemplateParams();
            else
            {
                throw new NotImplementedException(rule.ToString());
            }
            StandardConditionalFormattingRule standardRule = (StandardConditionalFormattingRule) rule;
            // The content must exist before the AddProperty calls below, because they add to
            // rgbContent.dxf.
            rgbContent = new CFExNonCF12(templateParams, context, standardRule);
            // Every record built here carries a DXF, so Write emits the presence byte 1 followed
            // by the formatting.
            rgbContent.fHasDXF = true;
            rgbContent.fStopIfTrue = rule.StopIfTrue;
            rgbContent.ipriority = (ushort) rule.Priority;
            rgbContent.fActive = true;
            DifferentialStyleRecord style = rule.DifferentialStyleRecord;
            if (style.Background != null)
            {
                Fill backGround = style.Background;
                // The background must be a PatternFill, since any other Fill type makes this cast
                // throw InvalidCastException; only its BackgroundColor is carried over.
                PatternFill pattern = (PatternFill) backGround;

                AddProperty(ExtPropType.BackgroundColor, pattern.BackgroundColor);
            }

            if (style.Alignment != null)
            {
                throw new NotImplementedException();
            }

            if (style.Borders != null)
                throw new NotImplementedException();
            if (style.Font != null)
            {
                Font font = style.Font;
                // Only the font's foreground colour is copied, so a font without one adds no
                // property.
                if (font.Foreground != null)
                    AddProperty(ExtPropType.ForegroundColor, font.Foreground);
            }

            if (style.Format != null)
                throw new NotImplementedException();
            if (style.NumberFormat != null)
                throw new NotImplementedException();
            
            if (style.Protection != null)
                throw new NotImplementedException();
        }

        public CFExRecord()
        {
        }

        /// <summary>
        /// Reaches through the content's DXF to its extended properties, so it needs rgbContent,
        /// which stays unset for a record read with fIsCF12 true.
        /// </summary>
        public IEnumerable<ExtProp> Properties
        {
            get { return rgbContent.dxf.xfext.ExtProps; }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            long pos = context.Reader.BaseStream.Position;
            ReadReader(context.Reader);
        }

        /// <summary>
        /// Static delegates that route to ReadReader and WriteWriter; ReadReader hands them to
        /// ReadWriteChecker.CheckClass before parsing.
        /// </summary>
        private static Action<CFExRecord, BinaryReader> g_read = (t, r) => t.ReadReader(r);
        private static Action<CFExRecord, BinaryWriter> g_write = (t, w) => t.WriteWriter(w);

        private void ReadReader(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(g_read, g_write, reader, this);

            // Fields are read in stream order: the header, a four-byte CF12 flag where any nonzero
            // value means true, the two-byte id, and then content only for non-CF12 records.
            frtRefHeaderU = new FrtRefHeaderU();
            frtRefHeaderU.Read(reader);
            fIsCF12 = reader.ReadUInt32() != 0;
            nID = reader.ReadUInt16();
            if (!fIsCF12)
            {
                rgbContent = new CFExNonCF12();
                rgbContent.Read(reader);
            }
        }

        /// <summary>
        /// Usable only when rgbContent is set, which holds for records built from a rule or read
        /// with fIsCF12 clear.
        /// </summary>
        public CFExTemplateParams TemplateParameters
        {
            get { return rgbContent.RgbTemplateParms; }
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.CFEx; }
        }

        /// <summary>
        /// Attaches this record to the conditional-format record with the same id; if there is none,
        /// or the record extends a CF12 rule (no content), the record is dropped.
        /// </summary>
        internal override void Apply(BiffReaderWorksheetContext context)
        {
            var cfRecord = context.GetCondFmtRecord(nID);
            if (cfRecord == null || fIsCF12)
                return;
            cfRecord.CfExRecords.Add(this);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            long pos = context.Writer.BaseStream.Position;
            WriteWriter(context.Writer);
        }

        private void WriteWriter(BinaryWriter writer)
        {
            long startPos = writer.BaseStream.Position;
            frtRefHeaderU.Write(writer);
            // The flag is written as a four-byte 1 or 0, and ReadReader treats any nonzero value
            // as true.
            if (fIsCF12)
                writer.Write((uint) 1);
            else
            {
                writer.Write((uint) 0);
            }
            writer.Write(nID);
            if (!fIsCF12)
                rgbContent.Write(writer);
        }
    }
}
