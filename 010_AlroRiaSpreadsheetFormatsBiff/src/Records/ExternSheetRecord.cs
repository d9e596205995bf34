namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System.IO;

	using AlroRia.Spreadsheet;
	using AlroRia.Spreadsheet.Extensibility;
	using System.Diagnostics.Contracts;

	/// <summary>
	///   <para>This record is used for all formulas, conditional formats, and data validations.
	///    Defines the XTIs stored in this workbook for faster lookup when formulas, conditional
	///    formats, or data validations reference an external workbook file or defined name.
	///    This record is a list of REF structures that represent the linked references to external
	///    workbooks.</para>
	/// </summary>
	internal sealed class ExternSheetRecord : WorkbookLevelRecord
	{
		/// <summary>
		/// One XTI maps an entry to a book index and a range of its sheet tabs.
		/// </summary>
		struct Xti
		{
			public readonly ushort ExternalBookIndex;
			public readonly ushort FirstTabIndex;
			public readonly ushort LastTabIndex;

			public Xti(ushort externalBookIndex, ushort firstTabIndex, ushort lastTabIndex)
			{
				this.ExternalBookIndex = externalBookIndex;
				this.FirstTabIndex = firstTabIndex;
				this.LastTabIndex = lastTabIndex;
			}

			public override string ToString()
			{
				return string.Format(
					"externalBookIndex{0} FirstTabIndex= {1} LastTabIndex = {2} ",
					this.ExternalBookIndex, this.FirstTabIndex, this.LastTabIndex);
			}

			public void Write(BinaryWriter writer)
			{
				writer.Write(this.ExternalBookIndex);
				writer.Write(this.FirstTabIndex);
				writer.Write(this.LastTabIndex);
			}
		}

		Xti[] _data;

		public ExternSheetRecord(BiffWriterWorkbookContext context, ExternalLink link)
		{
			//one reference per sheet of the workbook
			this._data = new Xti[context.Workbook.Sheets.Count + context.AddIns.Count];
			// The sheets are in the workbook's own SupBook, written after those of the add-ins;
			// then one reference per add-in, to its SupBook as a whole (0xFFFE).
			ushort self = (ushort)context.AddIns.Count;
			ushort sheetCount = (ushort)context.Workbook.Sheets.Count;

			// The ushort counter fits the 16-bit count written by WriteContent.
			for (ushort i = 0; i < this._data.Length; i++)
			{
				this._data[i] = i < sheetCount ? new Xti(self, i, i) : new Xti((ushort)(i - sheetCount), 0xFFFE, 0xFFFE);
			}
		}

		public ExternSheetRecord()
		{
		}

		internal override BiffRecordType RecordType { get { return BiffRecordType.ExternSheet; } }

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			ushort count = (ushort)this._data.Length;

			context.WriteUInt16(count);
			foreach (Xti xti in this._data)
			{
				xti.Write(context.Writer);
			}
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			ushort count = context.ReadUInt16();
			this._data = new Xti[count];
			for (int i = 0; i < count; i++)
			{
				Xti xti = new Xti(context.ReadUInt16(),
					context.ReadUInt16(),
					context.ReadUInt16());
				this._data[i] = xti;
			}
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			foreach (Xti xti in this._data)
			{
				AlroRia.Spreadsheet.Workbook book = null;
				// An index beyond the known book contexts leaves the book null instead of
				// throwing.
				if (xti.ExternalBookIndex < context.ExternalBookContexts.Count)
					book = context.ExternalBookContexts[xti.ExternalBookIndex].Workbook;
				// Entries are appended in file order, so formulas can find them by position.
				context.ExternalSheets.Add(new ExternalReferencedSheet(
					book,
					xti.FirstTabIndex,
					xti.LastTabIndex
					));
			}
		}
	}
}
