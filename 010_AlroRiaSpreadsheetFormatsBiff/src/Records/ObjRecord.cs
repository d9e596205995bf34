/*
 * Reads and writes the BIFF Obj record, a chain of sub-records whose presence depends on the
 * object type held in the leading FtCmo. ReadContent reads FtCmo first and then each optional part
 * in a fixed order chosen by that type; for the macro, picture formula and link formula parts it
 * peeks at the next type code. WriteContent emits the parts in the same order, so the two methods
 * must change together. Apply registers the record in the worksheet context under its object id.
 * On writing, the FtCmo id is refreshed from the workbook context.
 */
using System.Diagnostics;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Object
	/// </summary>
	/// <CommentLastReviewed>May 2008</CommentLastReviewed>
	[DebuggerDisplay("0x005D, Obj")]
	internal class ObjRecord : WorksheetLevelRecord
	{
		/// <summary>
		/// Sub-record fields, each filled only for the object types that ReadContent tests for, and
		/// written back under the same tests.
		/// </summary>
		FtCbls _cbls;
		FtCmo _cmo;
		FtGmo _gmo;
		ObjLinkFmla _linkFmla;
		FtGboData _gbo;
		FtSbs _sbs;
		FtPioGrbit _pictFlags;
		FtCf _pictFormat;
		FtMacro macro;
		FtNts _nts;
		FtRbo _rbo;
		FtCblsData _checkBox;
		FtRboData _radioButton;
		FtEdoData _edit;
		FtLbsData _list;
		FtPictFmla _pictFmla;
		/// <summary>
		/// Trailing four bytes: ReadContent keeps their low 16 bits, and WriteContent writes the
		/// field as four bytes.
		/// </summary>
		uint _reserved;
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Obj; }
		}

		/// <summary>
		/// Builds a comment-note object by chaining to the type constructor with Note, then stores
		/// the note data.
		/// </summary>
		public ObjRecord(FtNts ftNts)
			: this(FtCmoObjectType.Note)
		{
			_nts = ftNts;
		}

		private ObjRecord(FtCmoObjectType type)
		{
			_cmo.ot = type;
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			long startpos = context.Reader.BaseStream.Position;
			var reader = context.Reader;
			// FtCmo comes first because every later branch depends on its object type.
			_cmo.Read(reader);
			if (_cmo.ot == FtCmoObjectType.Group)
			{
				_gmo = new FtGmo();
				_gmo.Read(reader);
			}
			// For pictures, FtCf is read before FtPioGrbit, matching the write order.
			if (_cmo.ot == FtCmoObjectType.Picture)
			{
				_pictFormat = new FtCf();
				_pictFormat.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.Picture)
			{
				_pictFlags = new FtPioGrbit();
				_pictFlags.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton)
			{
				_cbls = new FtCbls();
				_cbls.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.RadioButton)
			{
				_rbo = new FtRbo();
				_rbo.Read(reader);
			}
			// Spin controls, scrollbars, lists and dropdowns all carry an FtSbs.
			if (_cmo.ot == FtCmoObjectType.SpinControl
				| _cmo.ot == FtCmoObjectType.Scrollbar
				| _cmo.ot == FtCmoObjectType.List
				| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				_sbs = new FtSbs();
				_sbs.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.Note)
			{
				_nts = new FtNts();
				_nts.Read(reader);
			}

			// read macro
			var x = context.PeekUInt16();
			if (x == (ushort)FtType.Macro)
			{
				macro = new FtMacro();
				macro.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.Picture)
			{
				// The picture formula is optional and is read only when the next type code
				// announces it.
				if (context.PeekFtType() == FtType.FtPictFmla)
				{
					_pictFmla = new FtPictFmla();
					_pictFmla.Read(reader);
				}
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton
				|| _cmo.ot == FtCmoObjectType.SpinControl
				|| _cmo.ot == FtCmoObjectType.Scrollbar
				|| _cmo.ot == FtCmoObjectType.List
				|| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				// The link formula is optional for these controls and is read only when the next
				// type code is Sft.
				if (context.PeekFtType() == FtType.Sft)
				{
					_linkFmla = new ObjLinkFmla();
					_linkFmla.Read(reader);
				}
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton)
			{
				_checkBox = new FtCblsData();
				_checkBox.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.RadioButton)
			{
				_radioButton = new FtRboData();
				_radioButton.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.EditBox)
			{
				_edit = new FtEdoData();
				_edit.Read(reader);
			}
			if (_cmo.ot == FtCmoObjectType.List
				|| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				_list = new FtLbsData();
				// The object type is passed in so the list data can be read according to whether
				// it is a list or a dropdown.
				_list.Read(reader, _cmo.ot);
			}
			if (_cmo.ot == FtCmoObjectType.GroupBox)
			{
				_gbo = new FtGboData();
				_gbo.Read(reader);
			}

			// Lists and dropdowns end with their list data; every other type ends with four more
			// bytes.
			if (_cmo.ot != FtCmoObjectType.List
				&& _cmo.ot != FtCmoObjectType.DropdownList)
			{
				_reserved = (ushort)reader.ReadUInt32();
			}
		}

		public ObjRecord()
		{ }

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			// When an id is already present, the earlier record stays registered and this one is
			// only logged.
			if (context.ObjRecords.ContainsKey((int)_cmo.id))
			{
				// possible to have the Id's reused on a page
				Debug.WriteLine("problem, duplicate obj id");
			}
			else
			{
				context.ObjRecords.Add((int)_cmo.id, this);
			}
		}

		/// <summary>
		/// True for buttons, checkboxes, radio buttons, groups, labels and charts; false for every
		/// other type.
		/// </summary>
		public bool RequiresControlInfo
		{
			get
			{
				switch (_cmo.ot)
				{
					case FtCmoObjectType.Button:
					case FtCmoObjectType.Checkbox:
					case FtCmoObjectType.RadioButton:
					case FtCmoObjectType.Group:
					case FtCmoObjectType.Label:
					case FtCmoObjectType.Chart:
						return true;
				}
				return false;
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			var writer = context.Writer;
			// The object id is taken from the workbook context before FtCmo is written, so the
			// written id need not match the one that was read.
			this._cmo.Setup(context.GetObjIdFromObj(this));
			_cmo.Write(writer);

			if (_cmo.ot == FtCmoObjectType.Group)
			{
				_gmo.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Picture)
			{
				_pictFormat.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Picture)
			{
				_pictFlags.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton)
			{
				_cbls.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.RadioButton)
			{
				_rbo.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.SpinControl
				| _cmo.ot == FtCmoObjectType.Scrollbar
				| _cmo.ot == FtCmoObjectType.List
				| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				_sbs.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Note)
			{
				_nts.Write(writer);
			}

			// Any stored macro is written regardless of object type, which mirrors the peek on
			// reading.
			if (macro != null) macro.Write(writer);

			// Optional parts are written only when present, mirroring the peeked reads.
			if (_cmo.ot == FtCmoObjectType.Picture && _pictFmla != null)
			{
				_pictFmla.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton
				|| _cmo.ot == FtCmoObjectType.SpinControl
				|| _cmo.ot == FtCmoObjectType.Scrollbar
				|| _cmo.ot == FtCmoObjectType.List
				|| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				if (_linkFmla != null) _linkFmla.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.Checkbox
				|| _cmo.ot == FtCmoObjectType.RadioButton)
			{
				_checkBox.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.RadioButton)
			{
				_radioButton.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.EditBox)
			{
				_edit.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.List
				|| _cmo.ot == FtCmoObjectType.DropdownList)
			{
				_list.Write(writer);
			}
			if (_cmo.ot == FtCmoObjectType.GroupBox)
			{
				_gbo.Write(writer);
			}
			if (_cmo.ot != FtCmoObjectType.List
				&& _cmo.ot != FtCmoObjectType.DropdownList)
			{
				writer.Write(_reserved);
			}
		}

		public OfficeArtClientData OfficeArtClientData { get; set; }
	}
}
