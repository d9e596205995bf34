/*
 * Holds the workbook-wide tables that are built up while BIFF records are read and are later
 * looked up by index: fonts, number formats, XF cell and style records, defined names, external
 * books and sheets, auto-filter ranges, deferred actions and cells to recalculate. Records add
 * entries in file order. Later lookups such as GetFont, GetCellFormattingRecord or
 * GetExternalSheet turn file indexes into those entries. Colors are resolved through the
 * workbook's style sheet, and filter ranges are found by evaluating expressions against the
 * workbook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Windows.Media;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Internals;
namespace AlroRia.Spreadsheet.Formats.Biff
{
	public sealed class BiffReaderWorkbookContext
	{
		private MsoDrawingGroupRecord _drawingGroup;
		internal MsoDrawingGroupRecord DrawingGroup
		{
			get { return _drawingGroup; }
			set
			{
				// The drawing group may be assigned only once; a second assignment fails the
				// contract assertion.
				Contract.Assert(DrawingGroup == null);
				_drawingGroup = value;
			}
		}

		private readonly Workbook _workbook;
		private readonly List<BoundSheetRecord> _boundSheets = new List<BoundSheetRecord>();
		public BiffReaderWorkbookContext(Workbook workbook)
		{
			this._workbook = workbook;
		}

		/// <summary>
		/// Returns the most recently added external book context; with none added the index is -1
		/// and the list indexer throws.
		/// </summary>
		internal ExternalBookContext CurrentExternalBookContext { get { return _externalBookContexts[_externalBookContexts.Count - 1]; } }

		public List<DefinedName> DefinedNames
		{
			get { return this._definedNames; }
		}

		internal List<BoundSheetRecord> BoundSheets
		{
			get { return this._boundSheets; }
		}

		public ushort WorksheetIndex;
		private readonly List<DefinedName> _definedNames = new List<DefinedName>();

		private readonly List<ExternalBookContext> _externalBookContexts = new List<ExternalBookContext>();
		private readonly List<ExternalReferencedSheet> _externalSheets = new List<ExternalReferencedSheet>();
		private readonly Dictionary<int, Font> _fontTable = new Dictionary<int, Font>();
		private readonly Dictionary<int, string> _formatTable = new Dictionary<int, string>();

		private readonly ArrayIntDictionary<CellFormattingRecord> _cellFormattingRecords =
			new ArrayIntDictionary<CellFormattingRecord>(v => ReferenceEquals(v, null), null);
		private readonly ArrayIntDictionary<StyleFormattingRecord> _styleFormattingRecords =
			new ArrayIntDictionary<StyleFormattingRecord>(v => ReferenceEquals(v, null), null);
		private readonly ArrayIntDictionary<int> _stringIdToStringIndexTable = new ArrayIntDictionary<int>(i => i == -1, -1);
		private readonly List<Cell> _toRecalculate = new List<Cell>();
		/// <summary>
		/// Holds one lazily created action list per ActionType value, so those values must lie in 0
		/// to 7.
		/// </summary>
		private readonly List<Action<object>>[] _allActions = new List<Action<object>>[8];
		internal Palette palette = new BuiltinPalette();
		private readonly List<Range> _autoFilters = new List<Range>();

		internal List<Action<object>> GetActions(ActionType type)
		{
			var actions = this._allActions[(int)type];
			if (actions == null)
			{
				actions = new List<Action<object>>();
				this._allActions[(int)type] = actions;
			}
			return actions;
		}

		public List<Cell> ToRecalculate
		{
			get { return this._toRecalculate; }
		}

		public Workbook Workbook
		{
			get { return this._workbook; }
		}

		public Dictionary<int, string> FormatTable
		{
			get { return this._formatTable; }
		}

		private Dictionary<int, Font> FontTable
		{
			get { return this._fontTable; }
		}

		/// <summary>
		/// Font indexes above 4 shift down by one before the lookup, while AddFont numbers fonts 0,
		/// 1, 2 in arrival order. So fid 6 reads key 5, the sixth added font, and fid 4 and fid 5
		/// both read key 4.
		/// </summary>
		internal Font GetFont(int fid)
		{
			if (fid > 4) fid--;
			return this.FontTable[fid];
		}

		public void AddFont(Font font)
		{
			this.FontTable.Add(this.FontTable.Count, font);
		}

		internal List<ExternalBookContext> ExternalBookContexts
		{
			get { return this._externalBookContexts; }
		}


		internal ArrayIntDictionary<int> StringIdToStringIndexTable
		{
			get { return _stringIdToStringIndexTable; }
		}

		internal List<ExternalReferencedSheet> ExternalSheets
		{
			get { return this._externalSheets; }
		}

		/// <summary>
		/// xti selects an external sheet entry, and that entry's book picks the first external book
		/// context with the same workbook; nameIndex then indexes that context's defined names.
		/// </summary>
		internal string GetExternalDefinedName(int xti, int nameIndex)
		{
			var book = this._externalSheets[xti].Book;
			var part = this._externalBookContexts.First(c => c.Workbook == book);
			return part.DefinedNames[nameIndex];
		}

		public int ExternalBookCount
		{
			get { return this._externalBookContexts.Count; }
		}

		internal IndexedColor GetColor(IcvFont index)
		{
			var result = new IndexedColor(this.GetColorImp((ushort)index), (ushort)index);
			return result;
		}

		internal IndexedColor GetColor(IcvXF index, IcvXF nullIndex)
		{
			// A color equal to the caller's null sentinel means no color and yields null instead
			// of an IndexedColor.
			if (index == nullIndex) return null;
			var result = new IndexedColor(this.GetColorImp((byte)index), (byte)index);
			return result;
		}

		internal IndexedColor GetColor(IcvXF index)
		{
			var result = new IndexedColor(this.GetColorImp((byte)index), (byte)index);
			return result;
		}

		private Color GetColorImp(int index)
		{
			return this.Workbook.StyleSheet.GetIndexedColor(index);
		}

		internal Worksheet GetExternalSheet(ushort index)
		{
			var sheet = this._externalSheets[index];
			var partBook = sheet.Book;
			// A first tab index of 0xFFFF marks a reference with no sheet, which is returned as
			// null.
			if (sheet.FirstTabIndex == 0xFFFF)
				return null;
			return (Worksheet)partBook.Sheets[sheet.FirstTabIndex];
		}
		internal Range GetAutofilter(Worksheet worksheet)
		{
			// First throws when the worksheet has no filter range, so callers can test
			// ContainsAutoFilter beforehand.
			return this._autoFilters.First(r => r.Worksheet == worksheet);
		}

		internal void AddFilterDatabase(Expression expression)
		{
			var obj = expression.GetObject(new WorkbookEvaluationContext(this._workbook));
			// Expressions that evaluate to an Error are dropped; any other result is cast to
			// Range.
			if (obj is Error) return;
			var range = (Range)obj;
			this._autoFilters.Add(range);
		}
		internal StyleFormattingRecord GetStyleFormattingRecord(int xfId)
		{
			Contract.Assert(
				this._styleFormattingRecords.Count ==
				this._styleFormattingRecords.Values.Distinct().Count()
			);
			return this._styleFormattingRecords[xfId];
		}
		internal CellFormattingRecord GetCellFormattingRecord(int xfId)
		{
			CellFormattingRecord sr;
			this._cellFormattingRecords.TryGetValue(xfId, out sr);
			return sr;
		}

		internal void AddCellFormattingRecord(CellFormattingRecord sr)
		{
			// Cell and style XF records share one index sequence in arrival order: after 15 style
			// and 3 cell records, the next record of either kind gets index 18.
			var xfIndex = this._styleFormattingRecords.Count + this._cellFormattingRecords.Count;
			this._cellFormattingRecords.Add(xfIndex, sr);
		}

		internal void AddStyleFormattingRecord(StyleFormattingRecord sr)
		{
			Contract.Assert(
				this._styleFormattingRecords.Count ==
				this._styleFormattingRecords.Values.Distinct().Count()
			);
			var xfIndex = this._styleFormattingRecords.Count + this._cellFormattingRecords.Count;
			this._styleFormattingRecords.Add(xfIndex, sr);
			Contract.Assert(
				this._styleFormattingRecords.Count ==
				this._styleFormattingRecords.Values.Distinct().Count()
			);
		}

		public bool ContainsAutoFilter(Worksheet worksheet)
		{
			return this._autoFilters.Any(f => f.Worksheet == worksheet);
		}


		public DefinedName GetDefinedName(int i)
		{
			return this._definedNames[i];
		}
	}
}
