namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The 16-bit hash of the protection password; 0 for none. Read in a worksheet, it gives the
	/// password of the sheet protection.
	/// </summary>
	internal class PasswordRecord : UInt16Record, IWorksheetLevelRecord
	{
		public PasswordRecord()
			: base(0)
		{
		}

		/// <summary>
		/// The hash as the engine keeps it: four hexadecimal digits.
		/// </summary>
		public PasswordRecord(string passwordHash)
			: base(ushort.Parse(passwordHash, System.Globalization.NumberStyles.HexNumber))
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Password; }
		}

		void IWorksheetLevelRecord.Apply(BiffReaderWorksheetContext context)
		{
			if (Value != 0)
				context.Worksheet.EnsureProtection().PasswordHash = Value.ToString("X4");
		}
	}
}
