namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A record holding one 16-bit setting; a new record holds the value its class gives.
	/// </summary>
	internal abstract class UInt16Record : BiffRecord
	{
		protected UInt16Record(ushort value)
		{
			Value = value;
		}

		public ushort Value { get; set; }

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			Value = context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(Value);
		}
	}
}
