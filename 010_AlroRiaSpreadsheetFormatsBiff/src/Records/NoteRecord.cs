namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The comment of a cell [MS-XLS 2.4.179]: the cell, whether it always shows, the id of its
	/// note object and the author. The text is in the TxO record that follows the object.
	/// </summary>
	internal class NoteRecord : WorksheetLevelRecord
	{
		private ushort _row;
		private ushort _column;
		private ushort _flags;
		private ushort _idObj;
		private XLUnicodeString _author;

		public NoteRecord()
		{
		}

		public NoteRecord(Cell cell, BiffWriterWorkbookContext context)
		{
			_row = (ushort)cell.Address.Row;
			_column = (ushort)cell.Address.Column;
			_flags = (ushort)(cell.Comment.IsVisible ? 0x0002 : 0);
			_idObj = context.GetCommentObjectId(cell.Comment);
			_author = cell.Comment.Author ?? string.Empty;
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Note; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			long end = context.BaseStream.Position + length;
			_row = context.ReadUInt16();
			_column = context.ReadUInt16();
			_flags = context.ReadUInt16();
			_idObj = context.ReadUInt16();
			_author.Read(context.Reader);
			context.BaseStream.Position = end;
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_row);
			context.Write(_column);
			context.Write(_flags);
			context.Write(_idObj);
			_author.Write(context.Writer);
			context.Write((byte)0);
		}

		/// <summary>
		/// The text is that of the first TxO record after the note object, before the next object.
		/// </summary>
		internal override void Apply(BiffReaderWorksheetContext context)
		{
			Cell cell = context.Worksheet[_row, _column];
			var comment = new Comment(cell) { Author = _author, IsVisible = (_flags & 0x0002) != 0 };
			ObjRecord obj;
			if (context.ObjRecords.TryGetValue(_idObj, out obj))
				for (BiffRecord record = obj.Next; record != null && !(record is ObjRecord); record = record.Next)
				{
					var txo = record as TxORecord;
					if (txo != null)
					{
						comment.Text = txo.GetRichTextParagraph(context);
						break;
					}
				}
			cell.Comment = comment;
		}
	}
}
