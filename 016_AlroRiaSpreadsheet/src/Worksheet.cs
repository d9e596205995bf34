using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Collections;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A sheet of cells.
	/// </summary>
	public class Worksheet : Sheet, IWorksheet
	{
		private readonly RowCollection _rows;
		private readonly ColumnCollection _columns;
		private readonly CellCollection _cells;
		private Cell _activeCell;
		private Range _selection;
		private readonly List<Table> _tables = new List<Table>();
		private readonly List<DataValidation> _dataValidations = new List<DataValidation>();
		private readonly List<ConditionalFormatting> _conditionalFormatting = new List<ConditionalFormatting>();
		private readonly ObservableCollection<Anchor> _anchors = new ObservableCollection<Anchor>();
		private readonly List<KeyValuePair<string, string>> _customProperties = new List<KeyValuePair<string, string>>();
		private readonly Dictionary<PaneType, WorksheetPane> _panes = new Dictionary<PaneType, WorksheetPane>();
		private readonly RowGroup _rootRowGroup = new RowGroup(null, null, null);
		private readonly ColumnGroup _rootColumnGroup = new ColumnGroup(null, null, null);
		private readonly List<SparkLineGroup> _sparkLineGroups = new List<SparkLineGroup>();
		private WorksheetView _view;
		private PageSetup _pageSetup;
		private PageMargins _pageMargins;
		// While above 0, cell changes do not recompute the formulas that read them (loading).
		private int _notificationsSuspended;
		// The lowest and highest numbers of each conditional format's range, read once for all its
		// cells drawn, until the cells, their values or the ranges change.
		private readonly Dictionary<ConditionalFormatting, double[]> _numberBounds = new Dictionary<ConditionalFormatting, double[]>();
		private WorksheetProperties _properties;
		private AutoFilter _autoFilter;

		public Worksheet(Workbook workbook, string name)
			: base(workbook, name)
		{
			_rows = new RowCollection(this);
			_columns = new ColumnCollection(this);
			_cells = new CellCollection(this);
		}

		public RowCollection Rows { get { return _rows; } }
		public ColumnCollection Columns { get { return _columns; } }
		public CellCollection Cells { get { return _cells; } }

		public double DefaultRowHeight { get; set; } = 15;

		/// <summary>
		/// The width of columns without a width of their own, in characters.
		/// </summary>
		public double DefaultCharacterWidth { get; set; } = 8.43;

		public IList<Table> Tables { get { return _tables; } }
		public IList<DataValidation> DataValidations { get { return _dataValidations; } }
		public IList<ConditionalFormatting> ConditionalFormatting { get { return _conditionalFormatting; } }
		public IList<Anchor> Anchors { get { return _anchors; } }

		/// <summary>
		/// Named values kept with the worksheet.
		/// </summary>
		public IList<KeyValuePair<string, string>> CustomProperties { get { return _customProperties; } }

		public AutoFilter AutoFilter
		{
			get { return _autoFilter; }
			set
			{
				_autoFilter = value;
				notifyPropertyChanged("AutoFilter");
			}
		}

		public SheetProtection Protection { get; set; }

		/// <summary>
		/// The picture shown behind the cells; null for none.
		/// </summary>
		public Blip Background { get; set; }

		public WorksheetView View
		{
			get { return _view ?? (_view = new WorksheetView()); }
		}

		public DimensionGroup RootRowGroup { get { return _rootRowGroup; } }
		public DimensionGroup RootColumnGroup { get { return _rootColumnGroup; } }

		public ICollection<Cell> NonVolatileCells
		{
			get { return _cells.NonVolatileCells; }
		}

		public SheetProtection EnsureProtection()
		{
			return Protection ?? (Protection = new SheetProtection());
		}

		public void AddConditionalFormatting(ConditionalFormatting formatting)
		{
			_conditionalFormatting.Add(formatting);
		}

		/// <summary>
		/// The cell at the position, made when not kept yet.
		/// </summary>
		public Cell EnsurePromotedCell(int row, int column)
		{
			return this[row, column];
		}

		/// <summary>
		/// The rectangle holding every cell with a value or a formula; A1 when there is none.
		/// </summary>
		public Range UsedRange
		{
			get
			{
				var cells = _cells.NonVolatileCells.Where(c => !c.IsEmpty).ToList();
				if (cells.Count == 0)
					return new SingleCellRange(this, new CellAddress(0, 0));
				return CellsRange.Create(this, new RangeAddress(new CellAddress(cells.Min(c => c.Address.Row), cells.Min(c => c.Address.Column)),
					new CellAddress(cells.Max(c => c.Address.Row), cells.Max(c => c.Address.Column))));
			}
		}

		/// <summary>
		/// Whether every kept cell is of this worksheet.
		/// </summary>
		public bool IsValid
		{
			get { return _cells.NonVolatileCells.All(c => c.Worksheet == this); }
		}

		/// <summary>
		/// The reference that a text such as "Sheet1!$A$1:$B$2" or "A1" names; null when it names
		/// none.
		/// </summary>
		public RangeReference GetRangeReference(string text)
		{
			try
			{
				var reference = new GenericParser().Parse(text, this) as RangeReferenceExpression;
				if (reference != null)
					return reference.Reference;
				var cellReference = new GenericParser().Parse(text, this) as CellReferenceExpression;
				return cellReference != null ? new SingleCellRangeReference(cellReference.Reference) : null;
			}
			catch (ParseException)
			{
				return null;
			}
		}

		#region Panes

		public WorksheetPane TopLeftPane { get { return EnsurePane(PaneType.TopLeft); } }
		public WorksheetPane TopRightPane { get { return GetPane(PaneType.TopRight); } }
		public WorksheetPane BottomLeftPane { get { return GetPane(PaneType.BottomLeft); } }
		public WorksheetPane BottomRightPane { get { return GetPane(PaneType.BottomRight); } }

		internal WorksheetPane GetPane(PaneType type)
		{
			WorksheetPane pane;
			_panes.TryGetValue(type, out pane);
			return pane;
		}

		public WorksheetPane EnsurePane(PaneType type)
		{
			return GetPane(type) ?? (_panes[type] = new WorksheetPane(this, type));
		}

		/// <summary>
		/// The panes of the window, the top-left one always.
		/// </summary>
		public IEnumerable<WorksheetPane> GetPanes()
		{
			EnsurePane(PaneType.TopLeft);
			return _panes.Values.OrderByDescending(p => (int)p.PaneType).ToList();
		}

		#endregion

		#region Loading

		internal bool NotificationsSuspended
		{
			get { return _notificationsSuspended > 0 || Workbook.NotificationsSuspended; }
		}

		private IDisposable SuspendNotifications()
		{
			return new Disabler(() => _notificationsSuspended++, () => _notificationsSuspended--);
		}

		/// <summary>
		/// While the results are used, changing cells, their properties or the panes recomputes
		/// nothing; for loading.
		/// </summary>
		public IDisposable CreateWorksheetPanesDisabler()
		{
			return SuspendNotifications();
		}

		public IDisposable CreateWorksheetCellPropertyEventDisabler()
		{
			return SuspendNotifications();
		}

		public IDisposable CreateWorksheetCellAddedEventDisabler()
		{
			return SuspendNotifications();
		}

		#endregion

		#region Editing

		/// <summary>
		/// Whether the sheet is protected and its protection does not allow what the selector
		/// picks (anything, without selector).
		/// </summary>
		public bool IsProtected(Func<SheetProtection, bool> allowed = null)
		{
			return Protection != null && Protection.Sheet && (allowed == null || !allowed(Protection));
		}

		public UndoUnitScope CreateUndoScope(string name)
		{
			return Workbook.CreateUndoScope(name);
		}

		public Cell GetNonVolatileCell(int row, int column)
		{
			return _cells.GetNonVolatileCell(new CellAddress(row, column));
		}

		public Range GetRange(RangeAddress address)
		{
			return Range.Create(this, address, true);
		}

		/// <summary>
		/// The range that an A1 reference text names; null when it names none.
		/// </summary>
		public Range GetRange(string reference)
		{
			return GetRange(reference, true) as Range;
		}

		/// <summary>
		/// Makes the cell the active cell and the selection of its worksheet.
		/// </summary>
		public static void SetActiveCell(Cell cell)
		{
			cell.Select();
		}

		/// <summary>
		/// Inserts empty columns (rows) from the first index to the last, moving the following
		/// ones, with their cells, right (down); a table, merged cells or a range of formats,
		/// validation or filter they are inserted in grows. Undoing deletes them.
		/// </summary>
		public void InsertColumnRange(int first, int last)
		{
			using (CreateUndoScope("Insert"))
			{
				Action move = MoveWithCells(null);
				_columns.Shift(first, last - first + 1);
				Shift(new RangeAddress(new CellAddress(0, first), new CellAddress(CellAddress.MaxRowIndex, CellAddress.MaxColumnIndex)), 0, last - first + 1);
				move();
				Workbook.AddUndo(() => DeleteFullRange(new FullColumnRange(_columns[first], _columns[last])));
			}
		}

		public void InsertColumnRange(RangeAddress address)
		{
			InsertColumnRange(address.TopLeft.Column, address.BottomRight.Column);
		}

		public void InsertRowRange(int first, int last)
		{
			using (CreateUndoScope("Insert"))
			{
				Action move = MoveWithCells(null);
				_rows.Shift(first, last - first + 1);
				Shift(new RangeAddress(new CellAddress(first, 0), new CellAddress(CellAddress.MaxRowIndex, CellAddress.MaxColumnIndex)), last - first + 1, 0);
				move();
				Workbook.AddUndo(() => DeleteFullRange(new FullRowRange(_rows[first], _rows[last])));
			}
		}

		public void InsertRowRange(RangeAddress address)
		{
			InsertRowRange(address.TopLeft.Row, address.BottomRight.Row);
		}

		/// <summary>
		/// Inserts empty cells in place of the address, moving the cells beside them right
		/// (LeftToRight) or down (RightToLeft); the selection becomes the new cells.
		/// </summary>
		public void InsertCellsRange(RangeAddress address, CellMoveOrientationHint hint, Range selection)
		{
			if (hint == CellMoveOrientationHint.LeftToRight)
				Shift(new RangeAddress(address.TopLeft, new CellAddress(address.BottomRight.Row, CellAddress.MaxColumnIndex)), 0, address.ColumnSpan);
			else
				Shift(new RangeAddress(address.TopLeft, new CellAddress(CellAddress.MaxRowIndex, address.BottomRight.Column)), address.RowSpan, 0);
			ForgetUndo();
			Selection = CellsRange.Create(this, address);
		}

		/// <summary>
		/// Deletes the cells of the range, moving the cells beside them left (LeftToRight) or up
		/// (RightToLeft).
		/// </summary>
		public void DeleteRange(Range range, CellMoveOrientationHint hint)
		{
			RangeAddress a = range.Address;
			if (range is FullRange)
			{
				DeleteFullRange((FullRange)range);
				return;
			}
			if (hint == CellMoveOrientationHint.LeftToRight)
				Shift(new RangeAddress(new CellAddress(a.TopLeft.Row, a.BottomRight.Column + 1), new CellAddress(a.BottomRight.Row, CellAddress.MaxColumnIndex)), 0, -a.ColumnSpan);
			else
				Shift(new RangeAddress(new CellAddress(a.BottomRight.Row + 1, a.TopLeft.Column), new CellAddress(CellAddress.MaxRowIndex, a.BottomRight.Column)), -a.RowSpan, 0);
			ForgetUndo();
		}

		/// <summary>
		/// Deletes whole rows or columns, moving the following ones up or left: the references
		/// to them become #REF!, the ranges, names, tables, merged cells and ranges of formats,
		/// validation and filter over them lose them. Undoing puts back the same rows or columns
		/// with their cells, formulas, names and tables.
		/// </summary>
		public void DeleteFullRange(FullRange range)
		{
			RangeAddress a = range.Address;
			var cells = GetCells().Where(c => a.Contains(c.Address)).ToList();
			var tables = _tables.ToList();
			var tableRanges = tables.Select(t => t.Range).ToList();
			Action insert;
			using (CreateUndoScope("Delete"))
			{
				TakeOutReferencesTo(range);
				Action move = MoveWithCells(range);
				if (range is FullRowRange)
				{
					List<Row> rows = _rows.Shift(a.TopLeft.Row, -a.RowSpan);
					Shift(new RangeAddress(new CellAddress(a.BottomRight.Row + 1, 0), new CellAddress(CellAddress.MaxRowIndex, CellAddress.MaxColumnIndex)), -a.RowSpan, 0);
					insert = () =>
					{
						InsertRowRange(a.TopLeft.Row, a.BottomRight.Row);
						_rows.Restore(rows);
					};
				}
				else
				{
					List<Column> columns = _columns.Shift(a.TopLeft.Column, -a.ColumnSpan);
					Shift(new RangeAddress(new CellAddress(0, a.BottomRight.Column + 1), new CellAddress(CellAddress.MaxRowIndex, CellAddress.MaxColumnIndex)), 0, -a.ColumnSpan);
					insert = () =>
					{
						InsertColumnRange(a.TopLeft.Column, a.BottomRight.Column);
						_columns.Restore(columns);
					};
				}
				move();
				Workbook.AddUndo(() =>
				{
					insert();
					foreach (Cell cell in cells)
						_cells.Restore(cell);
					_tables.Clear();
					_tables.AddRange(tables);
					for (int i = 0; i < tables.Count; i++)
						tables[i].Range = tableRanges[i];
					if (Workbook.IsAutomatic)
						Workbook.Calculate();
					OnLayoutChanged();
				});
			}
		}

		/// <summary>
		/// Before whole rows or columns are deleted, takes them out of the formulas, names and
		/// tables over them: a reference to nothing else becomes #REF!, a table with nothing else
		/// left is removed.
		/// </summary>
		private void TakeOutReferencesTo(FullRange range)
		{
			var parser = new GenericParser { Deleted = range };
			Reparse(Workbook.GetFormulaCells().Where(c => !range.Contains(c)), range, parser);
			foreach (Table table in _tables.Where(t => Range.Intersects(t.Range, range)).ToList())
			{
				var reference = parser.Parse(table.Range.Label, this) as ReferenceExpression;
				if (reference == null)
					_tables.Remove(table);
				else
					table.Range = reference.GetRange(new EvaluationContext(this, null));
			}
		}

		/// <summary>
		/// Reads again with the parser the formulas of the cells, and the defined names, that read
		/// the range; undoing puts the names back.
		/// </summary>
		private void Reparse(IEnumerable<Cell> cells, Range range, GenericParser parser)
		{
			foreach (Cell cell in cells.Where(c => c.Expression.GetReferencedRanges(new EvaluationContext(c.Worksheet, c)).Any(r => Range.Intersects(r, range))).ToList())
			{
				Expression expression = parser.Parse(cell.Formula.Substring(1), cell.Worksheet);
				if ("=" + expression.GetText(cell) != cell.Formula)
					cell.Expression = expression;
			}
			var names = new List<KeyValuePair<DefinedName, Expression>>();
			foreach (DefinedName name in Workbook.DefinedNames.Where(n => n.Expression != null
				&& n.Expression.GetReferencedRanges(new EvaluationContext(this, null)).Any(r => Range.Intersects(r, range))))
			{
				// The text of a name's references is read on the worksheet they were written on.
				var reference = new[] { name.Expression }.Concat(name.Expression.GetSubExpressions()).OfType<ReferenceExpression>().FirstOrDefault();
				names.Add(new KeyValuePair<DefinedName, Expression>(name,
					parser.Parse(name.Expression.GetText((Cell)null), reference != null && reference.Worksheet != null ? reference.Worksheet : this)));
			}
			if (names.Count > 0)
				SetNames(names);
		}

		/// <summary>
		/// Gives the names their expressions and computes the formulas again; undoing gives them
		/// back the expressions they had.
		/// </summary>
		private void SetNames(List<KeyValuePair<DefinedName, Expression>> names)
		{
			var old = names.Select(n => new KeyValuePair<DefinedName, Expression>(n.Key, n.Key.Expression)).ToList();
			Workbook.AddUndo(() => SetNames(old));
			foreach (var name in names)
				name.Key.Expression = name.Value;
			RefreshFormulas();
		}

		/// <summary>
		/// Works out again the ranges the formulas read, after cells moved or names changed, and
		/// computes them again.
		/// </summary>
		private void RefreshFormulas()
		{
			foreach (Cell cell in Workbook.GetFormulaCells())
				cell.RefreshPrecedents();
			if (Workbook.IsAutomatic)
				Workbook.Calculate();
		}

		/// <summary>
		/// Binds to their rows and columns, before these move, the merged cells and the ranges of
		/// conditional formats, validations and the auto filter, the deleted rows or columns taken
		/// out of them. The action returned, run once the rows or columns have moved, puts each
		/// where its cells went and drops those with no cell left; undoing puts them back.
		/// </summary>
		private Action MoveWithCells(FullRange deleted)
		{
			var parser = new GenericParser { Deleted = deleted };
			var moves = new List<Action>();
			var undo = new List<Action>();
			Func<Range, Func<Range>> bind = range =>
			{
				var references = range.GetSimpleRanges().Select(r => parser.Parse(r.Label, this)).OfType<ReferenceExpression>().ToList();
				return () => references.Count == 0 ? null : references.Select(r => r.GetRange(new EvaluationContext(this, null))).Aggregate(Range.Union);
			};
			Action<Range, Action<Range>> follow = (range, set) =>
			{
				Func<Range> moved = bind(range);
				moves.Add(() => set(moved()));
				undo.Add(() => set(range));
			};
			foreach (ConditionalFormatting formatting in _conditionalFormatting)
				follow(formatting.Range, r => formatting.Range = r);
			foreach (DataValidation validation in _dataValidations)
				follow(validation.Range, r => validation.Range = r);
			AutoFilter filter = AutoFilter;
			if (filter != null)
			{
				var columns = filter.Columns.ToList();
				follow(filter.Range, r => AutoFilter = r == null ? null : filter.MoveTo(r, columns));
			}
			foreach (Cell cell in GetCells().Where(c => c.HasSpan))
			{
				Func<Range> merge = bind(CellsRange.Create(this, new RangeAddress(cell.Address, cell.Address + new CellRelativeAddress(cell.RowSpan - 1, cell.ColumnSpan - 1))));
				moves.Add(() =>
				{
					Range r = merge();
					if (r != null)
						this[r.Address.TopLeft].SetSpan(r.RowSpan, r.ColumnSpan);
				});
			}
			var formats = _conditionalFormatting.ToList();
			var validations = _dataValidations.ToList();
			return () =>
			{
				moves.ForEach(m => m());
				_conditionalFormatting.RemoveAll(f => f.Range == null);
				_dataValidations.RemoveAll(v => v.Range == null);
				Workbook.AddUndo(() =>
				{
					undo.ForEach(u => u());
					_conditionalFormatting.Clear();
					_conditionalFormatting.AddRange(formats);
					_dataValidations.Clear();
					_dataValidations.AddRange(validations);
					OnCellBordersOrBackgroundChanged();
				});
				OnCellBordersOrBackgroundChanged();
			};
		}

		/// <summary>
		/// Moves the cells of the block by the offset; the cells in the way (those the block
		/// leaves behind when it moves back) are dropped; the formulas are computed again.
		/// </summary>
		private void Shift(RangeAddress block, int rows, int columns)
		{
			var offset = new CellRelativeAddress(rows, columns);
			_cells.Move(block, offset);
			RefreshFormulas();
			ActiveCell = null;
			Selection = null;
			OnLayoutChanged();
		}

		/// <summary>
		/// Inserted and deleted cells are not undone cell by cell, so they empty the undo stacks.
		/// </summary>
		private void ForgetUndo()
		{
			if (Workbook.UndoManager.OpenScope == null)
			{
				Workbook.UndoManager.UndoStack.Clear();
				Workbook.UndoManager.RedoStack.Clear();
			}
		}

		/// <summary>
		/// Merges each range of the selection into one cell, which keeps the value of the top-left
		/// cell.
		/// </summary>
		public void Merge(Range range)
		{
			using (CreateUndoScope("Merge"))
				foreach (SimpleRange r in range.GetSimpleRanges())
					MergeCells(r.Address);
		}

		/// <summary>
		/// Merges each row of the range apart.
		/// </summary>
		public void MergeAcross(Range range)
		{
			using (CreateUndoScope("Merge"))
				foreach (SimpleRange r in range.GetSimpleRanges())
					for (int row = r.Address.TopLeft.Row; row <= r.Address.BottomRight.Row; row++)
						MergeCells(new RangeAddress(new CellAddress(row, r.Address.TopLeft.Column), new CellAddress(row, r.Address.BottomRight.Column)));
		}

		public void Unmerge(Range range)
		{
			using (CreateUndoScope("Unmerge"))
				foreach (Cell cell in GetCells().Where(c => c.HasSpan && range.ContainsAddress(c.Address)).ToList())
					cell.SetSpan(1, 1);
			OnLayoutChanged();
		}

		private void MergeCells(RangeAddress address)
		{
			if (address.RowSpan == 1 && address.ColumnSpan == 1)
				return;
			foreach (Cell cell in GetCells().Where(c => address.Contains(c.Address) && c.Address != address.TopLeft && !c.IsEmpty).ToList())
				cell.Value = null;
			this[address.TopLeft].SetSpan(address.RowSpan, address.ColumnSpan);
			OnLayoutChanged();
		}

		/// <summary>
		/// Groups the rows (columns) from the first to the one before firstAfter, inside the
		/// group that holds them.
		/// </summary>
		public void GroupRows(Row first, Row firstAfter)
		{
			new RowGroup(FindGroup(_rootRowGroup, first.Index, firstAfter.Index - 1), first, _rows[firstAfter.Index - 1]);
			OnLayoutChanged();
		}

		public void GroupColumns(Column first, Column firstAfter)
		{
			new ColumnGroup(FindGroup(_rootColumnGroup, first.Index, firstAfter.Index - 1), first, _columns[firstAfter.Index - 1]);
			OnLayoutChanged();
		}

		public void UngroupRows(Row first, Row firstAfter)
		{
			Ungroup(_rootRowGroup, first.Index, firstAfter.Index - 1);
		}

		public void UngroupColumns(Column first, Column firstAfter)
		{
			Ungroup(_rootColumnGroup, first.Index, firstAfter.Index - 1);
		}

		private static DimensionGroup FindGroup(DimensionGroup group, int first, int last)
		{
			DimensionGroup child = group.Children.FirstOrDefault(g => g.First.Index <= first && last <= g.Last.Index);
			return child == null ? group : FindGroup(child, first, last);
		}

		/// <summary>
		/// Removes the innermost group lying within the rows or columns; its groups go to its
		/// parent.
		/// </summary>
		private void Ungroup(DimensionGroup root, int first, int last)
		{
			DimensionGroup group = FindGroup(root, first, last);
			if (group == root)
				group = root.Children.FirstOrDefault(g => first <= g.First.Index && g.Last.Index <= last);
			if (group == null)
				return;
			int index = group.Parent.Children.IndexOf(group);
			group.Parent.Children.RemoveAt(index);
			foreach (DimensionGroup child in group.Children)
				group.Parent.Children.Insert(index++, child);
			OnLayoutChanged();
		}

		#endregion

		#region Tables, rules, pasting

		/// <summary>
		/// A table over the range, shared with the server or not (isPublic), read only, and
		/// accepting the deletion, update and insertion of its rows, in the order the table
		/// commands pass them.
		/// </summary>
		public Table AddTable(Range range, TableStyle style, string name, string comment, bool isPublic = false, bool isReadOnly = false,
			bool allowsDelete = true, bool allowsUpdate = true, bool allowsInsert = true)
		{
			var table = new Table(range)
			{
				Id = Workbook.Sheets.OfType<Worksheet>().SelectMany(w => w.Tables).Select(t => t.Id).DefaultIfEmpty(0).Max() + 1,
				Name = name, Comment = comment, Style = style,
				IsPublic = isPublic, IsReadOnly = isReadOnly, AllowsUpdate = allowsUpdate, AllowsDelete = allowsDelete, AllowsInsert = allowsInsert,
			};
			_tables.Add(table);
			OnCellBordersOrBackgroundChanged();
			return table;
		}

		public void RemoveTable(Table table)
		{
			_tables.Remove(table);
			OnCellBordersOrBackgroundChanged();
		}

		/// <summary>
		/// Adds the rule to the conditional formatting of the range, which is made when missing.
		/// </summary>
		public void ApplyFormattingRule(ConditionalFormattingRule rule, Range range)
		{
			ConditionalFormatting formatting = _conditionalFormatting.FirstOrDefault(f => f.Range.Address.Equals(range.Address) && f.Range.Surface == range.Surface);
			if (formatting == null)
			{
				formatting = new ConditionalFormatting { Range = range };
				_conditionalFormatting.Add(formatting);
			}
			if (rule is StandardConditionalFormattingRule)
				((StandardConditionalFormattingRule)rule).Bind(range.TopLeftCell);
			formatting.Rules.Add(rule);
			OnCellBordersOrBackgroundChanged();
		}

		/// <summary>
		/// Removes the conditional formatting of the sheet, or that touching the range.
		/// </summary>
		public void ClearRules(Range range = null)
		{
			_conditionalFormatting.RemoveAll(f => range == null || Range.Intersects(f.Range, range));
			OnCellBordersOrBackgroundChanged();
		}

		/// <summary>
		/// Pastes the copied cells onto the selection, repeated as many times as they fit in it.
		/// </summary>
		public void Paste(Range source, PasteInfo info)
		{
			RangeAddress s = source.Address, target = Selection.Address;
			int rows = info.Transpose ? s.ColumnSpan : s.RowSpan, columns = info.Transpose ? s.RowSpan : s.ColumnSpan;
			int timesDown = target.RowSpan % rows == 0 ? target.RowSpan / rows : 1;
			int timesAcross = target.ColumnSpan % columns == 0 ? target.ColumnSpan / columns : 1;
			// The cells farthest along the move go first, so a target overlapping the source reads
			// each source cell before writing over it.
			CellRelativeAddress shift = target.TopLeft - s.TopLeft;
			var sources = source.GetAllCells().Select(c => new KeyValuePair<CellRelativeAddress, Cell>(c.Address - s.TopLeft, c))
				.OrderBy(p => -Math.Sign(shift.Row) * p.Key.Row).ThenBy(p => -Math.Sign(shift.Column) * p.Key.Column).ToList();
			using (CreateUndoScope("Paste"))
			{
				for (int down = 0; down < timesDown; down++)
					for (int across = 0; across < timesAcross; across++)
						foreach (var pair in sources)
						{
							var offset = info.Transpose ? new CellRelativeAddress(pair.Key.Column, pair.Key.Row) : pair.Key;
							info.Function.Apply(pair.Value, this[target.TopLeft + new CellRelativeAddress(down * rows + offset.Row, across * columns + offset.Column)], info.WasCut);
						}
				// A cut empties the source cells the paste did not write over, and drops its tables;
				// the formulas and names reading the cells it moved follow them.
				if (info.WasCut)
				{
					foreach (Cell cell in source.GetNonEmptyCells().Where(c => !Selection.Contains(c)).ToList())
						info.Function.ClearCell(cell);
					info.Function.TableFunction.ClearFunction(source);
					if (info.Function.MovesContents)
						Reparse(Workbook.GetFormulaCells(), source, new GenericParser { Moved = source, MovedBy = shift, MovedTo = this, MovedTransposed = info.Transpose });
				}
			}
		}

		/// <summary>
		/// Takes the cells, sizes and tables of another worksheet, as a copy of a sheet does.
		/// </summary>
		public void CopyFrom(Worksheet other, PasteInfo info)
		{
			foreach (Cell cell in other.GetCells().ToList())
				info.Function.Apply(cell, this[cell.Address]);
			foreach (Row row in other.Rows.Where(r => r.IsCustom))
			{
				_rows[row.Index].Height = row.Height;
				_rows[row.Index].IsVisible = row.IsVisible;
			}
			foreach (Column column in other.Columns.Where(c => c.IsCustom))
			{
				_columns[column.Index].CharacterWidth = column.CharacterWidth;
				_columns[column.Index].IsVisible = column.IsVisible;
			}
			foreach (Table table in other.Tables)
				AddTable(table.Range.Projected(this, new CellRelativeAddress(0, 0)), table.Style, table.Name + "_" + Name, table.Comment,
					table.IsPublic, table.IsReadOnly, table.AllowsDelete, table.AllowsUpdate, table.AllowsInsert);
		}

		/// <summary>
		/// The cells below the cell to fill down to: as far as the column on its left, or else on
		/// its right, holds values; null when neither does.
		/// </summary>
		public Range GetAutoIncrementRange(Cell cell)
		{
			foreach (int column in new[] { cell.Address.Column - 1, cell.Address.Column + 1 })
			{
				if (column < 0)
					continue;
				int row = cell.Address.Row;
				while (row < CellAddress.MaxRowIndex && !IsEmptyAt(row + 1, column))
					row++;
				if (row > cell.Address.Row)
					return CellsRange.Create(this, new RangeAddress(cell.Address, new CellAddress(row, cell.Address.Column)));
			}
			return null;
		}

		private bool IsEmptyAt(int row, int column)
		{
			Cell cell = GetNonVolatileCell(row, column);
			return cell == null || cell.IsEmpty;
		}

		#endregion

		#region Layout, panes, printing

		public IList<SparkLineGroup> SparkLineGroups { get { return _sparkLineGroups; } }

		/// <summary>
		/// A change is told by PropertyChanged, so what shows them (the sheet's tab) follows.
		/// </summary>
		public WorksheetProperties Properties
		{
			get { return _properties; }
			set
			{
				_properties = value;
				notifyPropertyChanged("Properties");
			}
		}

		public WorksheetProperties EnsureProperties()
		{
			return Properties ?? (Properties = new WorksheetProperties());
		}

		public PageSetup PageSetup
		{
			get { return _pageSetup ?? (_pageSetup = new PageSetup()); }
		}

		public PageMargins PageMargins
		{
			get { return _pageMargins ?? (_pageMargins = new PageMargins()); }
			set { _pageMargins = value; }
		}

		/// <summary>
		/// The texts of the printed pages; null for none.
		/// </summary>
		public HeaderFooter HeaderFooter { get; set; }

		/// <summary>
		/// Raised when row or column sizes, visibility, merges or the rows and columns themselves
		/// change.
		/// </summary>
		public event EventHandler LayoutChanged;

		/// <summary>
		/// Raised when the borders or fills shown may have changed.
		/// </summary>
		public event EventHandler CellBordersOrBackgroundChanged;

		/// <summary>
		/// The comments of the cells, in the order they were given.
		/// </summary>
		public ObservableCollection<Comment> Comments { get; } = new ObservableCollection<Comment>();

		/// <summary>
		/// Raised when a cell's value, formula or comment changes.
		/// </summary>
		public event EventHandler CellContentChanged;

		/// <summary>
		/// The lowest and highest numbers of the conditional format's range.
		/// </summary>
		internal double[] GetNumberBounds(ConditionalFormatting formatting)
		{
			double[] bounds;
			if (!_numberBounds.TryGetValue(formatting, out bounds))
			{
				var numbers = formatting.Range.GetNonEmptyCells().Select(c => c.Value).OfType<double>().ToList();
				_numberBounds[formatting] = bounds = new[] { numbers.Min(), numbers.Max() };
			}
			return bounds;
		}

		internal void OnLayoutChanged()
		{
			_numberBounds.Clear();
			if (NotificationsSuspended)
				return;
			foreach (WorksheetPane pane in _panes.Values)
				pane.Refresh();
			_rows.OnLayoutChanged();
			_columns.OnLayoutChanged();
			var handler = LayoutChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void OnCellBordersOrBackgroundChanged()
		{
			_numberBounds.Clear();
			var handler = CellBordersOrBackgroundChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void OnCellContentChanged()
		{
			var handler = CellContentChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
			// The fills, text colours and borders the conditional formats give follow the values.
			if (_conditionalFormatting.Count > 0)
				OnCellBordersOrBackgroundChanged();
		}

		/// <summary>
		/// The pane that receives the keyboard.
		/// </summary>
		public WorksheetPane ActivePane
		{
			get { return View.Pane == null ? EnsurePane(PaneType.TopLeft) : GetPane(View.Pane.ActivePane) ?? EnsurePane(PaneType.TopLeft); }
		}

		/// <summary>
		/// The pane the scroll bars move: the bottom-right one of those there are.
		/// </summary>
		public WorksheetPane ScrollPane
		{
			get { return BottomRightPane ?? BottomLeftPane ?? TopRightPane ?? EnsurePane(PaneType.TopLeft); }
		}

		/// <summary>
		/// The pane showing the cell: with frozen panes, after the rows and columns frozen.
		/// </summary>
		public WorksheetPane GetPaneFor(Cell cell)
		{
			Pane pane = View.Pane;
			if (pane == null || pane.State != PaneState.Frozen)
				return ActivePane;
			bool below = pane.YSplit > 0 && cell.Address.Row >= pane.YSplit;
			bool right = pane.XSplit > 0 && cell.Address.Column >= pane.XSplit;
			PaneType type = below ? (right ? PaneType.BottomRight : PaneType.BottomLeft) : (right ? PaneType.TopRight : PaneType.TopLeft);
			return GetPane(type) ?? ActivePane;
		}

		/// <summary>
		/// Keeps the given number of rows and columns in view (none for null); neither removes the
		/// division of the window.
		/// </summary>
		public void FreezePanes(int? rows, int? columns)
		{
			Divide(rows, columns, PaneState.Frozen);
		}

		/// <summary>
		/// Divides the window before the given row and column (none for null); neither removes the
		/// division.
		/// </summary>
		public void SplitPanes(int? row, int? column)
		{
			Divide(row, column, PaneState.Split);
		}

		private void Divide(int? rows, int? columns, PaneState state)
		{
			WorksheetPane topLeft = EnsurePane(PaneType.TopLeft);
			foreach (PaneType type in new[] { PaneType.TopRight, PaneType.BottomLeft, PaneType.BottomRight })
				_panes.Remove(type);
			if (!rows.HasValue && !columns.HasValue)
			{
				View.Pane = null;
				OnPanesChanged();
				return;
			}
			int r = rows ?? 0, c = columns ?? 0;
			View.Pane = new Pane
			{
				State = state, XSplit = c, YSplit = r, TopLeftCell = new CellAddress(topLeft.Top + r, topLeft.Left + c),
				ActivePane = rows.HasValue ? (columns.HasValue ? PaneType.BottomRight : PaneType.BottomLeft) : PaneType.TopRight,
			};
			if (columns.HasValue)
			{
				WorksheetPane topRight = EnsurePane(PaneType.TopRight);
				topRight.Top = topLeft.Top;
				topRight.Left = topLeft.Left + c;
			}
			if (rows.HasValue)
			{
				WorksheetPane bottomLeft = EnsurePane(PaneType.BottomLeft);
				bottomLeft.Top = topLeft.Top + r;
				bottomLeft.Left = topLeft.Left;
			}
			if (rows.HasValue && columns.HasValue)
			{
				WorksheetPane bottomRight = EnsurePane(PaneType.BottomRight);
				bottomRight.Top = topLeft.Top + r;
				bottomRight.Left = topLeft.Left + c;
			}
			OnPanesChanged();
		}

		/// <summary>
		/// Tells that the window was divided otherwise: the layout and the panes changed.
		/// </summary>
		private void OnPanesChanged()
		{
			OnLayoutChanged();
			foreach (string pane in new[] { "TopRightPane", "BottomLeftPane", "BottomRightPane", "ScrollPane" })
				notifyPropertyChanged(pane);
		}

		#endregion

		public Cell this[int row, int column]
		{
			get { return _cells[new CellAddress(row, column)]; }
		}

		public Cell this[CellAddress address]
		{
			get { return _cells[address]; }
		}

		/// <summary>
		/// The cell that receives typing; A1 until set.
		/// </summary>
		public Cell ActiveCell
		{
			get { return _activeCell ?? (_activeCell = this[0, 0]); }
			set
			{
				_activeCell = value;
				notifyPropertyChanged("ActiveCell");
			}
		}

		/// <summary>
		/// The selected cells; the active cell alone until set.
		/// </summary>
		public Range Selection
		{
			get { return _selection ?? (_selection = new SingleCellRange(ActiveCell)); }
			set
			{
				_selection = value;
				notifyPropertyChanged("Selection");
			}
		}

		public IEnumerable<Cell> GetCells()
		{
			return _cells.NonVolatileCells;
		}

		/// <summary>
		/// Recomputes the formulas of this worksheet; cells of other sheets keep their values.
		/// </summary>
		public void Calculate()
		{
			Workbook.Recalculate(_cells.NonVolatileCells.Where(c => c.Expression != null).ToList());
		}

		#region IWorksheet

		IWorkbook IWorksheet.Workbook
		{
			get { return Workbook; }
		}

		public T ChangeType<T>(object v)
		{
			object result = ArgumentConverter.Convert(v, typeof(T), ConversionOptions.All, this);
			if (result is Error && typeof(T) != typeof(object))
				throw new ErrorException((Error)result);
			return (T)result;
		}

		/// <summary>
		/// The INFO function's facts about the environment; an unknown type gives #VALUE!.
		/// </summary>
		public object Info(string type_text)
		{
			switch ((type_text ?? string.Empty).ToLowerInvariant())
			{
				case "directory":
					return Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
				case "numfile":
					return (double)Workbook.Sheets.OfType<Worksheet>().Count();
				case "osversion":
					return Environment.OSVersion.ToString();
				case "recalc":
					return Workbook.CalculationProperties.CalculationMode == CalculationMode.Manual ? "Manual" : "Automatic";
				case "system":
					return "pcdos";
				default:
					return Errors.ValueError;
			}
		}

		/// <summary>
		/// HYPERLINK shows the friendly name, or the location when there is none.
		/// </summary>
		public object CreateHyperlink(string location, string friendly_name)
		{
			return string.IsNullOrEmpty(friendly_name) ? location : friendly_name;
		}

		/// <summary>
		/// The range that a reference text names, in A1 style or, when A1 is false, R1C1 with
		/// absolute numbers ("R2C3:R4C5"); #REF! when the text names none.
		/// </summary>
		public object GetRange(string ref_text, bool A1)
		{
			if (!A1)
			{
				var match = Regex.Match(ref_text ?? string.Empty, @"^R(\d+)C(\d+)(?::R(\d+)C(\d+))?$", RegexOptions.IgnoreCase);
				if (!match.Success)
					return Errors.RefError;
				var first = new CellAddress(int.Parse(match.Groups[1].Value) - 1, int.Parse(match.Groups[2].Value) - 1);
				var last = match.Groups[3].Success ? new CellAddress(int.Parse(match.Groups[3].Value) - 1, int.Parse(match.Groups[4].Value) - 1) : first;
				return CellsRange.Create(this, new RangeAddress(first, last));
			}
			try
			{
				var reference = new GenericParser().Parse(ref_text, this) as ReferenceExpression;
				if (reference != null)
					return reference.GetRange(new EvaluationContext(this, null));
			}
			catch (ParseException)
			{
			}
			return Errors.RefError;
		}

		public IRange CreateRange(ICell cell1, ICell cell2)
		{
			var first = (Cell)cell1;
			var last = (Cell)cell2;
			return CellsRange.Create(first.Worksheet, new RangeAddress(first.Address, last.Address));
		}

		/// <summary>
		/// The ADDRESS function: abs_num 1 is $A$1, 2 A$1, 3 $A1, 4 A1 (R1C1, R1C[1], R[1]C1,
		/// R[1]C[1] when A1 is false); a sheet name goes before it with "!".
		/// </summary>
		public object Address(int row_num, int column_num, int abs_num, bool A1, string sheet_text)
		{
			if (row_num < 1 || column_num < 1 || abs_num < 1 || abs_num > 4)
				return Errors.ValueError;
			bool absoluteRow = abs_num == 1 || abs_num == 2;
			bool absoluteColumn = abs_num == 1 || abs_num == 3;
			string text;
			if (A1)
				text = (absoluteColumn ? "$" : "") + CellAddress.GetColumnLabel(column_num - 1) + (absoluteRow ? "$" : "") + row_num;
			else
				text = (absoluteRow ? "R" + row_num : "R[" + row_num + "]") + (absoluteColumn ? "C" + column_num : "C[" + column_num + "]");
			if (!string.IsNullOrEmpty(sheet_text))
				text = ReferenceText.QuoteSheetName(sheet_text) + "!" + text;
			return text;
		}

		public ICell GetCell(int row, int column)
		{
			return this[row, column];
		}

		/// <summary>
		/// Worksheets hold no pivot tables, so there is no data to return.
		/// </summary>
		public object GetPivotData(string field, IRange range, params object[] fieldAndItems)
		{
			return Errors.RefError;
		}

		#endregion
	}
}
