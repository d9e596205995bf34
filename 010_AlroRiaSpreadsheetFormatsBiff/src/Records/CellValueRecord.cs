/*
 * Adds a value stage to CellRecord: after the base has applied the style, ApplyCore asks the
 * subclass for its value through GetValue and stores that value on the cell raw.
 */
using System;
using System.Linq;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal abstract class CellValueRecord : CellRecord
	{
		protected abstract object GetValue(BiffReaderWorkbookContext context);

		protected CellValueRecord(Cell cell, BiffWriterWorkbookContext record)
			: base(cell, record)
		{
			_row = (ushort)(cell.Row.Index);
			_column = (ushort)(cell.Column.Index);
		}

		protected CellValueRecord()
		{
		}

		internal override void ApplyCore(BiffReaderWorksheetContext context)
		{
			Cell cell = context.Worksheet.EnsurePromotedCell(Row, Column);
			object value = GetValue(context.WorkbookContext);
			cell.setRawValue(value);
		}
	}
}
