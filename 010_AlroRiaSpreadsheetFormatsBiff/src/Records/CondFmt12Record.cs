/*
 * Links a conditional formatting to its binary form: a reference header whose type must be 2169,
 * then a CondFmtStructure holding the rule count, id, bounds and ranges. Writing emits only these
 * two parts. The rules come from CF12Records, which Read leaves untouched and which become rules
 * when the base's queued action calls ToConditionalFormatting.
 */
using System;
using System.Collections.Generic;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CondFmt12Record : CondFmtRecordBase
	{
		public CondFmt12Record(ConditionalFormatting conditionalFormatting, int id)
		{
			frtRefHeaderU.ref8 = (Ref8)conditionalFormatting.Range.Address;
			this.mainCF = new CondFmtStructure(conditionalFormatting, id);
		}

		public CondFmt12Record()
		{ }

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.Read(context.Reader);
		}

		private void Read(System.IO.BinaryReader reader)
		{
			ReadWriteChecker.CheckClass((t, r) => t.Read(r), (t, w) => t.Write(w), reader, this);

            this.frtRefHeaderU.Read(reader);
			System.Diagnostics.Contracts.Contract.Assert(this.frtRefHeaderU.rt == 2169);
			this.mainCF.Read(reader);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CondFmt12; }
		}

		FrtRefHeaderU frtRefHeaderU = new FrtRefHeaderU() { rt = 2169 };
		readonly System.Collections.Generic.List<CF12Record> _cf12Records = new List<CF12Record>();
		private CondFmtStructure mainCF;

		public System.Collections.Generic.List<CF12Record> CF12Records
		{
			get { return _cf12Records; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			this.Write(context.Writer);
		}

		private void Write(System.IO.BinaryWriter writer)
		{
			// The alert flag is set on every write, whatever flags were read.
			this.frtRefHeaderU.grbitFrt = FrtFlags.fFrtAlert;
			this.frtRefHeaderU.Write(writer);
			this.mainCF.Write(writer);
		}

		/// <summary>
		/// The range comes from the structure's cell ranges, and the rules follow the order of
		/// CF12Records.
		/// </summary>
		protected override ConditionalFormatting ToConditionalFormatting(BiffReaderWorksheetContext context)
		{
			ConditionalFormatting formatting = new ConditionalFormatting();
			formatting.Range = mainCF.GetRange(context.Worksheet);

			foreach(var rule in this.CF12Records)
			{
				formatting.Rules.Add(rule.ToRule(context));
			}
			return formatting;
		}
	}
}
