/*
 * Reads and writes an array-formula record: a range address, a flag word and a parsed formula. On
 * load, Apply attaches the record to the formula record read just before it. ReadContent and
 * WriteContent use the same field order, and Apply depends on the reader's previous record being
 * that formula.
 */
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	sealed class ArrayRecord: WorksheetLevelRecord
	{
		RangeAddress8 _address;
		ushort grbit;
		CellParsedFormula _formula;

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			// Only a FormulaRecord directly before this record is accepted; any other record
			// leaves FormulaRecord null and fails the debug assertion.
			var formulaRecord = context.PreviousRecord as FormulaRecord;
			FormulaRecord = formulaRecord;
			if (formulaRecord != null)
			{
				formulaRecord.ArrayInfo = this;
			}
			else
			{
				System.Diagnostics.Contracts.Contract.Assert(false, "wrong record");
			}
		}


		public RangeAddress Address
		{
			get
			{
				return (RangeAddress)_address;
			}
		}

		public FormulaRecord FormulaRecord { get; private set; }

		public CellParsedFormula Formula
		{
			get
			{
				return _formula;
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Array; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			_address.Write(context.Writer);
			context.Write(grbit);
			// The length is the formula's total token byte count in the default context, cut to 16
			// bits by the cast.
			var formulaLength = (ushort)_formula.TotalTokenByteLength(FormulaReadContextType.Default);
			context.Write(formulaLength);
			context.Write((ushort)0);
			_formula.Write(context.Writer);
		}


		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_address.Read(context.Reader);
			grbit = context.ReadUInt16();
			// Four bytes are read here, matching the two-byte length and two-byte padding written by WriteContent.
			int chn = context.ReadInt32();
			_formula = new CellParsedFormula();
			this.Formula.Read(new FormulaReadContext(context.Reader, FormulaReadContextType.Default));

		}
	}

}
