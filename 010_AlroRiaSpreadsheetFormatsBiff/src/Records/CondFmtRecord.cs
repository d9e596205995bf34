/*
 * Converts a conditional formatting to and from its record: rule count, packed id and flag,
 * bounding reference and cell ranges. The rules live in CFRecords, with optional CFExRecords, and
 * are not written here. ToConditionalFormatting rebuilds the formatting from them once the base's
 * queued action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CondFmtRecord : CondFmtRecordBase
	{
		/// <summary>
		/// Packs nId above a low flag bit: id 5 with the flag set gives 11, and ReadContent splits
		/// 11 back into 5 and the flag.
		/// </summary>
		private ushort Anid
		{
			get
			{
				ushort value = (ushort)(nId << 1);
				if (fToughRecalc)
					value |= 1;
				return value;
			}
		}

        private Ref8U refBound;
		private ushort ccf;
		private readonly List<CFRecord> _cfRecords = new List<CFRecord>();
		private readonly SqRefU sqRefU = new SqRefU();
		private ushort nId;
		private readonly List<CFExRecord> _cfExRecords = new List<CFExRecord>();
		bool fToughRecalc = false;

		public CondFmtRecord(ConditionalFormatting conditionalFormatting, ushort id)
		{
			// The count is fixed here from the rules and is not recomputed from CFRecords. The
			// flag stays false, so an id of 3 is written as 6.
			this.ccf = (ushort)conditionalFormatting.Rules.Count;
			this.nId = id;
			this.refBound = (Ref8U)conditionalFormatting.Range.Address;
			this.sqRefU = SqRefU.FromRangeAddress(conditionalFormatting.Range.GetSimpleRanges().Select(r => r.Address));
		}

		public ushort Id
		{
			get { return nId; }
		}

		public CondFmtRecord()
		{

		}
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CondFmt; }
		}

		public List<CFRecord> CFRecords
		{
			get { return _cfRecords; }
		}

		public List<CFExRecord> CfExRecords
		{
			get { return _cfExRecords; }
		}

		protected override ConditionalFormatting ToConditionalFormatting(BiffReaderWorksheetContext context)
		{
			ConditionalFormatting test = new ConditionalFormatting();
			test.Range = this.sqRefU.ToRange(context.Worksheet);
            
			int idx = 0;
			foreach (var rec in CFRecords)
			{
				// Extension records are paired with rules by position, and rules beyond the last
				// one get null.
				CFExRecord exRec = null;
				if(CfExRecords.Count > idx)
				{
					exRec = CfExRecords[idx];
				}
				test.Rules.Add(CFRecord.ToRule(context, test.Range.TopLeftCell, rec, exRec));
				idx++;
			}
			return test;
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(this.ccf);
			context.Write(this.Anid);
			this.refBound.Write(context.Writer);
			sqRefU.Write(context.Writer);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			ccf = context.ReadUInt16();
			ushort anId = context.ReadUInt16();

			this.fToughRecalc = !((anId & 1) == 0);
			nId = (ushort)(anId >> 1);
			Contract.Assert(this.Anid == anId);
			refBound.Read(context.Reader);
			sqRefU.Read(context.Reader);
		}
	}
}
