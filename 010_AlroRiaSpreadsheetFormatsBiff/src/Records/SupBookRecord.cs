namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System;

	using AlroRia.Spreadsheet;
	using AlroRia.Spreadsheet.Functions;

	/// <summary>
	///   <para>This record simply stores the number of the external sheet, the name of the external sheet path, and the sheet names.</para>
	/// </summary>
	internal sealed class SupBookRecord : WorkbookLevelRecord
	{
		ushort _tabCount;
		ushort _cch;
		XLUnicodeString[] _tabNames = new XLUnicodeString[0];
		//The virtual path of the containing sheet
		XLUnicodeStringNoCch virtPath;

		public SupBookRecord(AddIn addin)
		{
			// The add-in marker, so WriteContent skips the virtual path for add-in records.
			this._cch = 0x3A01;
			if (BiffWriterWorkbookContext.Current != null)
				BiffWriterWorkbookContext.Current.AddIns.Add(addin);
		}

		internal override BiffRecordType RecordType { get { return BiffRecordType.SupBook; } }

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.WriteUInt16(this._tabCount);
			context.WriteUInt16(this._cch);

			// Self and add-in references carry no virtual path; the cch field holds a marker
			// instead of a length.
			if (!this.IsSelfReferencing && !this.IsAddInReferencing)
				virtPath.Write(context.Writer);

			// Sheet names follow the path with no count of their own; the reader relies on
			// tabCount matching this list.
			if (_tabNames != null) foreach (XLUnicodeString item in this._tabNames) item.Write(context);
		}

		public bool IsSelfReferencing
		{
			get { return this._cch == 0x0401; }
			// Any value assigned, including false, marks the record as self-referencing.
			set { this._cch = 0x0401; }
		}

		public bool IsAddInReferencing
		{
			get { return this._cch == 0x3a01; }
		}

		public string VirtualPath
		{
			get
			{
				return (string)this.virtPath;
			}
		}

		public SupBookRecord()
		{
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			var initialPos = context.BaseStream.Position;

			// Stored in the context before reading so records that follow can refer back to this
			// book.
			context.PreviousSupBook = this;
			this._tabCount = context.ReadUInt16();
			this._cch = context.ReadUInt16();

			if (this.IsSelfReferencing || this.IsAddInReferencing)
			{
				//nothing to do
			}
			else
			{
				// For external books the cch field is the path's character count.
				this.virtPath.Read(context.Reader, this._cch);
			}

			string path = (string)this.virtPath;
			// A self or add-in reference leaves the path unread and null, so no sheet names are
			// read and the list stays empty.
			if (path != null && (path == " " || this.IsExternalWorkbookReferencing(path)))
			{
				this._tabNames = new XLUnicodeString[this._tabCount];
				for (int i = 0; i < this._tabNames.Length; i++)
				{
					XLUnicodeString sheetName = new XLUnicodeString();
					sheetName.Read(context.Reader);
					this._tabNames[i] = sheetName;
				}
			}

			var finalPos = context.BaseStream.Position;
			// The bytes consumed must equal the record length, or path and tab-name parsing went
			// out of step.
			System.Diagnostics.Contracts.Contract.Assert(finalPos - initialPos == length);
		}

		private bool IsExternalWorkbookReferencing(string s)
		{
			System.Diagnostics.Debug.WriteLine("not implemented is external workbook referencing");
			return true;
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			if (this.IsSelfReferencing)
			{
				// The workbook itself takes a book context slot, so XTI book indexes stay aligned
				// with the SupBook order.
				context.ExternalBookContexts.Add(new ExternalBookContext(context.Workbook));
			}
			else
			{
				// The link is numbered by its position among the workbook's existing external
				// links.
				ExternalLink link = new ExternalLink(context.Workbook.ExternalLinks.Count);

				ExternalWorkbook book = new ExternalWorkbook(link, context.Workbook.Document);
				context.ExternalBookContexts.Add(new ExternalBookContext(book));
				link.ExternalBook = book;
				// Sheet names are added in file order, because XTI tab indexes refer to sheets by
				// position.
				foreach (XLUnicodeString sheetName in this._tabNames)
				{
					string name = (string)sheetName;
					link.ExternalBook.SheetNames.Add(new ExternalSheetName() { Value = name });
                    book.Sheets.Add(new ExternalSheet(book, name));
				}

				context.Workbook.ExternalLinks.Add(link);
			}
		}

		private static string parseVirtualPath(string path)
		{
			path = path.Trim();
			// Checked before the shorter "\x01\x01" prefix, which would also match it.
			if (path.StartsWith("\x01\x01@"))
			{
				path = path.Substring(3);
			}
			else if (path.StartsWith("\x01\x01"))
			{
				//#define xlsVIRTPATHEREA "\x01\x01"  // followed by drive letter or unc path
				path = path.Substring(2, 1) + @":\" + path.Substring(3);
			}
			else if (path.StartsWith("\x01\x02"))
			{
				//#define xlsVIRTPATHSELF "\x01\x02"  // followed by null character only
				path = path.Substring(2);
			}
			else if (path.StartsWith("\x01\x05"))
			{
				//#define xlsVIRTPATHSHORTEREA "\x01\x05"  // followed by drive letter or unc path
				path = path.Substring(3);
			}
			else if (path.StartsWith("\x01\x06"))
			{
				//#define xlsVIRTPATHHTMRIVER "\x01\x06"  // followed by Web URL
				path = path.Substring(2);
			}
			else if (path.StartsWith("\x01\x07"))
			{
				//#define xlsVIRTPATHONLINE "\x01\x07"  // followed by Web URL
				path = path.Substring(2);
			}
			else if (path.StartsWith("\x01\x08"))
			{
				//#define xlsVIRTPATHHTDISC "\x01\x08"  // followed by Web URL
				path = @"file:///" + path.Substring(2);
			}
			else if (path.StartsWith("\x01"))
			{
				//#define xlsVIRTPATHINTERNAL "\x01"    // followed by anything
				path = path.Substring(1);
			}

			// The format stores path separators as 0x03; they become backslashes.
			path = path.Replace('\x03', '\\');
			return path;
		}
	}
}
