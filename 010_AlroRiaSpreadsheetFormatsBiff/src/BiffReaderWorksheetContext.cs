/*
 * Carries the parsing state for one worksheet while its BIFF records are read. This covers the
 * parent workbook context, row and column group builder stacks, drawing objects by key, shared and
 * array formulas, conditional formatting records, the last WINDOW2 record and the default row
 * height. Dispose closes both group stacks, so the context should be disposed once the sheet's
 * records are consumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Internals;
namespace AlroRia.Spreadsheet.Formats.Biff
{
	internal class BiffReaderWorksheetContext : IDisposable
	{
		private readonly BiffReaderWorkbookContext _parentContext;
		private readonly Worksheet _worksheet;
		private readonly GroupBuilderStack<Row> _rowGroupStack;
		private GroupBuilderStack<Column> _columnGroupStack;
		public Window2Record LastWindow2Record { get; set; }
		private readonly Dictionary<int, ObjRecord> _objRecords = new Dictionary<int, ObjRecord>();
		private readonly SharedFormulaDictionary<SharedExpression> _sharedFormulas = new SharedFormulaDictionary<SharedExpression>();
		private readonly Dictionary<CellAddress, ArrayFormula> _arrayFormulas = new Dictionary<CellAddress, ArrayFormula>();
		private readonly List<CondFmtRecordBase> _condFmtRecords = new List<CondFmtRecordBase>();

		public double DefaultRowHeight { get; set; }

		public BiffReaderWorksheetContext(BiffReaderWorkbookContext parentContext, Worksheet worksheet)
		{
			this._parentContext = parentContext;
			this._worksheet = worksheet;
			// Each stack starts at the sheet's root group and uses the given factory to create a
			// group from a parent and its first and last member.
			this._rowGroupStack =
				new GroupBuilderStack<Row>(worksheet.RootRowGroup,
					(parent, first, last) => RowGroup.CreateColumnGroupWithLast(parent, (Row)first, (Row)last));
			this.ColumnGroupStack =
				new GroupBuilderStack<Column>(worksheet.RootColumnGroup,
					(parent, first, last) => ColumnGroup.CreateColumnGroupWithLast(parent, (Column)first, (Column)last));
		}

		internal GroupBuilderStack<Row> RowGroupStack
		{
			get { return this._rowGroupStack; }
		}

		internal BiffRecord PreviousRecord { get; set; }

		public BiffReaderWorkbookContext WorkbookContext
		{
			get { return this._parentContext; }
		}

		public Worksheet Worksheet
		{
			get { return this._worksheet; }
		}

		public SharedFormulaDictionary<SharedExpression> SharedFormulas
		{
			get { return this._sharedFormulas; }
		}

		public Dictionary<CellAddress, ArrayFormula> ArrayFormulas
		{
			get { return this._arrayFormulas; }
		}

		public GroupBuilderStack<Column> ColumnGroupStack
		{
			get { return this._columnGroupStack; }
			set { this._columnGroupStack = value; }
		}

		public BiffReaderWorkbookContext ParentContext
		{
			get { return this._parentContext; }
		}

		public Dictionary<int, ObjRecord> ObjRecords
		{
			get { return this._objRecords; }
		}

		public CondFmtRecordBase CurrentCondFmtRecord
		{
			get
			{
				// Returns the most recently added conditional-format record; this throws when none
				// has been added.
				return this._condFmtRecords[this._condFmtRecords.Count - 1];
			}
		}

		public void AddCondFmtRecord(CondFmtRecordBase record)
		{
			this._condFmtRecords.Add(record);
		}

		public void Dispose()
		{
			this.RowGroupStack.Close();
			this.ColumnGroupStack.Close();
		}

		public CondFmtRecord GetCondFmtRecord(ushort nId)
		{
			// Looks only at records of type CondFmtRecord and returns the first whose Id matches,
			// or null when none does.
			return this._condFmtRecords.OfType<CondFmtRecord>().FirstOrDefault(c => c.Id == nId);
		}
	}
}
