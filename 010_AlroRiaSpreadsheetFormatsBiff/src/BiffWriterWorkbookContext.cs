using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Writer state shared by every record of one workbook stream: the writer, the positions to
	/// patch afterwards, and the tables that turn fonts, formats, XFs, strings, pictures and
	/// objects into the indexes records hold. Made without a workbook, it only writes records.
	/// </summary>
	internal sealed class BiffWriterWorkbookContext
	{
		/// <summary>
		/// The largest content of one record; longer data goes on in continue records.
		/// </summary>
		public const int MaxRecordContentSize = 8224;

		[ThreadStatic]
		private static BiffWriterWorkbookContext _current;

		private readonly Workbook _workbook;
		private readonly BinaryWriter _writer;
		private readonly Dictionary<BoundSheetRecord, long> _sheetToPosition = new Dictionary<BoundSheetRecord, long>();
		private readonly Dictionary<Sheet, BoundSheetRecord> _sheetToBoundSheet = new Dictionary<Sheet, BoundSheetRecord>();
		private readonly Dictionary<XLUnicodeRichExtendedString, int> _stringTable = new Dictionary<XLUnicodeRichExtendedString, int>();
		private readonly Dictionary<FormattingRecord, ushort> _cellStyleRecordTable = new Dictionary<FormattingRecord, ushort>();
		private readonly Dictionary<FormattingRecord, ushort> _styleStyleRecordTable = new Dictionary<FormattingRecord, ushort>();
		private readonly List<FormattingRecord> _cellRecords = new List<FormattingRecord>();
		private readonly List<FormattingRecord> _styleRecords = new List<FormattingRecord>();
		private readonly List<XFRecord> _xfRecords = new List<XFRecord>();
		private readonly List<Font> _fonts = new List<Font>();
		private readonly Dictionary<string, ushort> _formatCodes = new Dictionary<string, ushort>();
		private readonly List<Blip> _blips = new List<Blip>();
		private readonly Dictionary<ObjRecord, ushort> _objectIds = new Dictionary<ObjRecord, ushort>();
		private readonly Dictionary<Comment, ObjRecord> _commentObjects = new Dictionary<Comment, ObjRecord>();
		private readonly Dictionary<Functions.Function, ushort> _externNames = new Dictionary<Functions.Function, ushort>();
		private readonly List<Functions.AddIn> _addIns = new List<Functions.AddIn>();
		private readonly PictureContext _pictureContext = new PictureContext();
		private readonly List<string> _names = new List<string>();

		public BiffWriterWorkbookContext(Workbook workbook, BinaryWriter writer)
		{
			_workbook = workbook;
			_writer = writer;
			if (workbook != null)
				_current = this;
		}

		/// <summary>
		/// The context of the workbook written last on this thread, for the formula tokens.
		/// </summary>
		public static BiffWriterWorkbookContext Current { get { return _current; } }

		public Workbook Workbook { get { return _workbook; } }
		public BinaryWriter Writer { get { return _writer; } }
		public PictureContext PictureContext { get { return _pictureContext; } }

		public long Position
		{
			get { return _writer.BaseStream.Position; }
			set { _writer.BaseStream.Position = value; }
		}

		#region Writing

		public void Write(byte value) { _writer.Write(value); }
		public void Write(short value) { _writer.Write(value); }
		public void Write(ushort value) { _writer.Write(value); }
		public void Write(int value) { _writer.Write(value); }
		public void Write(uint value) { _writer.Write(value); }
		public void Write(double value) { _writer.Write(value); }
		public void Write(byte[] value) { _writer.Write(value); }
		public void WriteUInt16(ushort value) { _writer.Write(value); }
		public void WriteUInt32(uint value) { _writer.Write(value); }

		/// <summary>
		/// Moves the writer to the position; disposing the result moves it back.
		/// </summary>
		public IDisposable CreateMovedContext(long position)
		{
			var moved = new MovedContext(this, Position);
			Position = position;
			return moved;
		}

		#endregion

		#region Positions to patch

		/// <summary>
		/// Where each BoundSheet8 record holds the stream offset of its sheet's BOF.
		/// </summary>
		public Dictionary<BoundSheetRecord, long> SheetToPosition { get { return _sheetToPosition; } }
		public Dictionary<Sheet, BoundSheetRecord> SheetToBoundSheet { get { return _sheetToBoundSheet; } }

		/// <summary>
		/// Where the Index record of the current sheet holds the offset of DefColWidth; 0 when none.
		/// </summary>
		public long DefColumnWidthInIndex { get; set; }

		/// <summary>
		/// Where the Index record holds the offset of the next DbCell record.
		/// </summary>
		public long? DBCellPosition { get; set; }

		public bool HasSheetId(ushort sheetId)
		{
			return _workbook == null || sheetId < _workbook.Sheets.Count;
		}

		#endregion

		#region Strings, fonts, formats and XFs

		/// <summary>
		/// The index of each shared string in the SST.
		/// </summary>
		public Dictionary<XLUnicodeRichExtendedString, int> StringTable { get { return _stringTable; } }

		/// <summary>
		/// The XF index of each cell format and each style format.
		/// </summary>
		public Dictionary<FormattingRecord, ushort> CellStyleRecordTable { get { return _cellStyleRecordTable; } }
		public Dictionary<FormattingRecord, ushort> StyleStyleRecordTable { get { return _styleStyleRecordTable; } }

		public List<XFRecord> XFRecords { get { return _xfRecords; } }

		public List<FormattingRecord> GetRecords(XFRecordType type)
		{
			return type == XFRecordType.Cell ? _cellRecords : _styleRecords;
		}

		/// <summary>
		/// Gives the record the next XF index; style and cell XFs share one numbering.
		/// </summary>
		public void AddFormattingRecord(FormattingRecord record)
		{
			var table = record is CellFormattingRecord ? _cellStyleRecordTable : _styleStyleRecordTable;
			if (!table.ContainsKey(record))
				table.Add(record, (ushort)(_cellStyleRecordTable.Count + _styleStyleRecordTable.Count));
		}

		public void AddFont(Font font)
		{
			if (!_fonts.Contains(font))
				_fonts.Add(font);
		}

		/// <summary>
		/// Font index 4 does not exist in BIFF, so the fifth font and later ones count one more.
		/// </summary>
		public ushort GetFontId(Font font)
		{
			int index = _fonts.IndexOf(font);
			if (index < 0)
				index = 0;
			return (ushort)(index >= 4 ? index + 1 : index);
		}

		public void AddCodeId(string code, ushort id)
		{
			_formatCodes[code] = id;
		}

		/// <summary>
		/// The id of a number format code, giving a new one (from 164) to a code not known yet.
		/// </summary>
		public ushort EnsureCodeId(string code)
		{
			ushort id;
			if (!_formatCodes.TryGetValue(code, out id))
			{
				id = (ushort)Math.Max(164, _formatCodes.Values.DefaultIfEmpty((ushort)0).Max() + 1);
				_formatCodes.Add(code, id);
			}
			return id;
		}

		/// <summary>
		/// The id of a code already given one; General (0) for others.
		/// </summary>
		public ushort GetExistingCodeId(string code)
		{
			ushort id;
			return code != null && _formatCodes.TryGetValue(code, out id) ? id : (ushort)0;
		}

		/// <summary>
		/// The palette index of a colour: its own index, else the nearest palette colour; the
		/// default index for no colour or the automatic one.
		/// </summary>
		public IcvXF GetColor(SpreadsheetColor color, IcvXF defaultIndex)
		{
			var indexed = color as IndexedColor;
			if (indexed != null)
				return (byte)indexed.Index;
			var rgb = color as RgbColor;
			if (rgb != null && _workbook != null)
				return (byte)_workbook.StyleSheet.GetNearestIndex(rgb);
			return defaultIndex;
		}

		#endregion

		#region Drawings

		public void AddBlip(Blip blip)
		{
			_blips.Add(blip);
		}

		/// <summary>
		/// The one-based position of the picture data in the blip store.
		/// </summary>
		public int GetBlipId(Blip blip)
		{
			return _blips.IndexOf(blip) + 1;
		}

		public void AddObjRecord(ObjRecord record)
		{
			GetObjIdFromObj(record);
		}

		/// <summary>
		/// Object ids count from 1 in the order objects are first seen.
		/// </summary>
		public ushort GetObjIdFromObj(ObjRecord record)
		{
			ushort id;
			if (!_objectIds.TryGetValue(record, out id))
				_objectIds.Add(record, id = (ushort)(_objectIds.Count + 1));
			return id;
		}

		public void AddCommentToObject(Comment comment, ObjRecord record)
		{
			_commentObjects[comment] = record;
		}

		public int CommentsCount { get { return _commentObjects.Count; } }

		/// <summary>
		/// The object id of the note shape of a comment.
		/// </summary>
		public ushort GetCommentObjectId(Comment comment)
		{
			return GetObjIdFromObj(_commentObjects[comment]);
		}

		#endregion

		#region Names

		/// <summary>
		/// Numbers the names in the order of their Lbl records.
		/// </summary>
		public void AddName(string name)
		{
			_names.Add(name);
		}

		/// <summary>
		/// The one-based number of a name; 0 when no Lbl record gives it.
		/// </summary>
		public uint GetNameIndex(string name)
		{
			return (uint)(_names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) + 1);
		}

		#endregion

		#region Add-in functions

		/// <summary>
		/// Records the one-based ExternName index of an add-in function.
		/// </summary>
		public void AddExternName(Functions.Function function, ushort index)
		{
			_externNames[function] = (ushort)(index + 1);
		}

		public bool TryGetExternName(Functions.Function function, out ushort index)
		{
			return _externNames.TryGetValue(function, out index);
		}

		/// <summary>
		/// The add-ins in the order of their SupBook records, which come before the workbook's own.
		/// </summary>
		public List<Functions.AddIn> AddIns { get { return _addIns; } }

		/// <summary>
		/// The XTI of the SupBook of the function's add-in: the ExternSheet record lists one XTI
		/// per sheet, then one per add-in.
		/// </summary>
		public ushort GetExternSheetIndex(Functions.Function function)
		{
			return (ushort)(_workbook.Sheets.Count + _addIns.IndexOf(((Functions.AddInFunction)function).AddIn));
		}

		#endregion
	}
}
