/*
 * Holds a number format code and its 16-bit id. The body is the id, then the code string, and
 * Apply records the pair in the reader's format table.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	///   <para>defines an ifmt or a user defined number format</para>
	/// </summary>
	internal class FormatRecord : WorkbookLevelRecord
	{
		XLUnicodeString code;
		ushort id;

		public FormatRecord() { }

		public FormatRecord(string code, ushort id)
		{
			this.code = (XLUnicodeString)code;
			this.id = id;
		}

		internal override BiffRecordType RecordType { get { return BiffRecordType.Format; } }

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Writer.Write(this.id);
			this.code.Write(context);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.id = context.ReadUInt16();
			this.code.Read(context.Reader);
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			// The first record for an id is kept, and later duplicates are skipped instead of
			// making Add throw.
			if (!context.FormatTable.ContainsKey(this.id))
				context.FormatTable.Add(this.id, (string)this.code);
		}
	}
}
