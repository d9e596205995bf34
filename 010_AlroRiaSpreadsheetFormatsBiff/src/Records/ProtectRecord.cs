namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the workbook structure, or in a worksheet the sheet, is protected; a record made
	/// without a value protects nothing. Read in a worksheet, it protects the sheet.
	/// </summary>
	internal class ProtectRecord : UInt16Record, IWorksheetLevelRecord
	{
		public ProtectRecord()
			: base(0)
		{
		}

		public ProtectRecord(ushort value)
			: base(value)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Protect; }
		}

		void IWorksheetLevelRecord.Apply(BiffReaderWorksheetContext context)
		{
			if (Value != 0)
				context.Worksheet.EnsureProtection().Sheet = true;
		}
	}
}
