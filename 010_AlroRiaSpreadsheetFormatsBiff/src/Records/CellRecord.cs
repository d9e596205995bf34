/*
 * Base for records that address a single cell. It handles the shared prefix of row, column and
 * style index, and subclasses read and write the value that follows. Create picks the record class
 * for a cell that is being written. Apply sets the cell's style before it hands over to ApplyCore
 * for the value.
 */
using System;
using System.Linq;
using System.IO;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	public abstract class CellRecord : WorksheetLevelRecord
	{
		public ushort _column;

		public ushort _row;

		public ushort _xfId;

		protected abstract void WriteValue(System.IO.BinaryWriter writer);

		protected abstract void ReadValue(System.IO.BinaryReader reader, int length);
		
		public CellRecord()
		{
		}

		internal CellRecord(Cell cell, 	BiffWriterWorkbookContext context)
		{
			_column = (ushort)(cell.Column.Index);
			_row = (ushort)(cell.Row.Index);
			// Without a formatting record, the style index stays 0.
			if (cell.FormattingRecord != null)
				_xfId = context.CellStyleRecordTable[cell.FormattingRecord];
		}

		public string Label
		{
			get
			{
				return new CellAddress(_row, _column).Label;
			}
		}
		
		public ushort XfId
		{
			get
			{
				return _xfId;
			}
		}

		public ushort Row
		{
			get
			{
				return _row;
			}
		}

		public ushort Column
		{
			get
			{
				return _column;
			}
		}

		protected sealed override void ReadContent(BiffReaderContext context, int length)
		{
			_row = context.ReadUInt16();
			_column = context.ReadUInt16();
			_xfId = context.ReadUInt16();
			// The prefix takes 6 bytes, so a record of length 10 leaves 4 bytes for ReadValue.
			ReadValue(context.Reader, length - 2 - 2 - 2);
		}

		internal sealed override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Writer.Write(_row);
			context.Writer.Write(_column);
			context.Writer.Write(_xfId);
			WriteValue(context.Writer);
		}

		internal sealed override void Apply(BiffReaderWorksheetContext context)
		{
			// The style is set first, so ApplyCore finds the cell already created and formatted.
			context.Worksheet.EnsurePromotedCell(Row, Column).SetFormattingRecordUnsafe(
					context.WorkbookContext.GetCellFormattingRecord(this.XfId));
			ApplyCore(context);
		}

		internal virtual void ApplyCore(BiffReaderWorksheetContext context)
		{
		}

		internal static CellRecord Create(Cell cell, BiffWriterWorkbookContext context)
		{
			// Formula cells become a FormulaRecord whatever their cached value is.
			if (cell.Formula != null)
			{
				return new FormulaRecord(cell, context);
			}

			object value = cell.Value;
			if (value == null)
				return new BlankRecord(cell, context);
			// Narrower numeric types are widened to double so that one branch handles all of them;
			// types not listed here, such as long, stay unconverted and reach the
			// NotSupportedException.
			if (value is int)
				value = (double)(int)value;
			if (value is short)
				value = (double)(short)value;
			if (value is byte)
				value = (double)(byte)value;
			if (value is float)
				value = (double)(float)value;
			if (value is decimal)
				value = (double)(decimal)value;

			if (value is DateTime)
			{
				value = (cell.Worksheet as Worksheet).Workbook.DateTimeToDouble((DateTime)value);
			}

			if (value is double)
			{
				double n = (double)value;
				// Values that RKNumber can encode use the compact RK record; the rest need a full
				// NumberRecord.
				if (RKNumber.CanEncode(n))
					return new RkRecord(n, cell, context);
				else
				    return new NumberRecord(n, cell, context);
			}
			else if (value is bool || value is Error)
			{
				return new BoolOrErrorRecord(cell, context);
			}
			else if (value is string)
			{
				string str = (string)value;
				// An empty string is written as a blank cell, not as a shared-string label.
				if (str.Length > 0)
				    return new LabelSstRecord(cell, context);
				else
				    return new BlankRecord(cell, context);
			}
			else
				throw new NotSupportedException((value == null) ? "null" : value.ToString());
		}
	}
}
