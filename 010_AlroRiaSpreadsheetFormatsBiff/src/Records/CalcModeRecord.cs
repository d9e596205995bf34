/*
 * Carries the workbook's recalculation mode as a 16-bit value and, after a read, maps it onto the
 * workbook's calculation mode.
 */
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class CalcModeRecord : WorkbookLevelRecord
	{
		/// <summary>
		/// Neither constructor changes this, so a new record writes 1, which Apply maps to
		/// automatic.
		/// </summary>
		private ushort fAutoRecalc = 1;

		public CalcModeRecord(Worksheet worksheet)
		{
		}

		public CalcModeRecord()
		{
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			// Values other than 0, 1 and 2 leave the workbook's mode unchanged.
			switch (fAutoRecalc)
			{
				case 0:
					context.Workbook.CalculationProperties.CalculationMode = CalculationMode.Manual;
					break;
				case 1:
					context.Workbook.CalculationProperties.CalculationMode = CalculationMode.Automatic;
					break;
				case 2: 
					context.Workbook.CalculationProperties.CalculationMode = CalculationMode.AutomaticExceptTables;
					break;
			}
		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.CalcMode;
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Writer.Write(fAutoRecalc);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			fAutoRecalc = context.ReadUInt16();
		}
	}

}
