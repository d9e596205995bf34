/*
 * Describes formatting for a run of columns, from first to last index, with width, style index and
 * a flag word for hidden, outline level and collapsed state. The writer fills it from the first
 * column of a run. Reading unpacks the flags and keeps the size of the trailing field. Apply
 * copies width, visibility and style to each column within the supported range, then passes the
 * outline level to the column group stack.
 */
using System;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class ColumnInfoRecord : WorksheetLevelRecord
	{
		internal const int MaxColumnIndex = 255;

	    private bool _bestFit;
	    private bool _fUserSet;
	    private ushort _firstIndex;
	    private bool _isCollapsed;
	    private bool _isHidden;
	    private ushort _lastIndex;
	    private ushort _outlineLevel;
	    private ushort _width;
	    private ushort _xfid;
	    /// <summary>
	    /// Its type records the size of the trailing field: ushort for a 12-byte record and byte
	    /// for an 11-byte one, so a record that was read is written back at its original length;
	    /// new records write 12 bytes.
	    /// </summary>
	    private object _unused = (ushort)0;

		public ColumnInfoRecord(Column first, Column last, BiffWriterWorkbookContext context)
		{
			_firstIndex = (ushort) first.Index;
			_lastIndex = (ushort) last.Index;

			if (first.FormattingRecord != null)
				_xfid = context.CellStyleRecordTable[first.FormattingRecord];

			_isHidden = first.IsHidden;

			// Width is stored in 1/256ths of a character and defaults to 8 characters, giving 256
			// * 8 = 2048; Apply divides by 256 to get 8.0 back.
			_width = (ushort) (256 * first.CharacterWidth.GetValueOrDefault(8));

			_outlineLevel = (ushort) first.OutlineLevel;
			_isCollapsed = first.IsCollapsed;

		}

		public ColumnInfoRecord()
		{

		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.ColInfo;
			}
		}

		protected ushort Flags
		{
			get
			{
				ushort fields = 0x00;
				if (_isHidden)
					fields |= 0x0001;
				if (_fUserSet)
					fields |= 0x0002;
				if (_bestFit)
					fields |= 0x0004;
				// The outline level occupies bits 8 to 10, so it fits 0 to 7; hidden with level 2
				// and collapsed gives 0x0001 | 0x0200 | 0x1000 = 0x1201.
				fields |= (ushort)((_outlineLevel) << 0x08);
				if (_isCollapsed)
					fields |= 0x1000;
				return fields;
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Writer.Write(_firstIndex);
			context.Writer.Write(_lastIndex);
			context.Writer.Write(_width);
			context.Writer.Write(_xfid);
			context.Writer.Write(Flags);
			if (_unused is byte)
				context.Writer.Write((byte)_unused);
			else
				context.Writer.Write((ushort)_unused);

		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			System.Diagnostics.Contracts.Contract.Assert(length == 12 || length == 11);
			_firstIndex = context.ReadUInt16();
			_lastIndex = context.ReadUInt16();
			_width = context.ReadUInt16();
			_xfid = context.ReadUInt16();
			ushort flags = context.ReadUInt16();

			_isHidden = ((flags & 1) != 0);
			_fUserSet = ((flags & 2) != 0);
			_bestFit = ((flags & 4) != 0);
			_outlineLevel = (ushort)((flags & 0x700) >> 8);
			_isCollapsed = ((flags & 0x1000) != 0);

			System.Diagnostics.Contracts.Contract.Assert(flags == Flags);

			if (length == 12)
				_unused = context.ReadUInt16();
			else
				_unused = context.ReadByte();
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			if (_firstIndex > MaxColumnIndex)
				return;
			// Columns past 255 are dropped: a run from 250 to 300 applies to 250 to 255, and a run
			// that starts above 255 is skipped entirely.
			int lastIndex = Math.Min((int)_lastIndex, MaxColumnIndex);

			var style = context.WorkbookContext.GetCellFormattingRecord(_xfid);
			for (int i=_firstIndex; i <= lastIndex; i++)
			{
				Column column = context.Worksheet.Columns[i];
				column.CharacterWidth = (double)_width / 256;
				column.IsVisible = !_isHidden;
				column.SetFormattingRecord(style);
			}

			context.ColumnGroupStack.ApplyOutlineLevel(context.Worksheet.Columns[_firstIndex], context.Worksheet.Columns[lastIndex], (byte)_outlineLevel, !_isHidden, _isCollapsed);
		}
	}
}
