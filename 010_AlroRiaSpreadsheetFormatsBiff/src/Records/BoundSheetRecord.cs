/*
 * Describes one sheet in the workbook stream and ties it to that sheet's BOF record. Writing notes
 * where its stream offset field lands, so BofRecord can write the real offset there later. Reading
 * queues the record so the matching BofRecord can claim it. Applying it defers the sheet's name
 * and visibility to a sheet action.
 */
using System;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using Action = System.Action<object>;

	internal class BoundSheetRecord : WorkbookLevelRecord
	{
		private ShortXLUnicodeString _name;
		private byte _sheetType;
		private SheetState _visibility;
		private uint _streamPos;

		public static BoundSheetRecord FromWorksheet(Worksheet worksheet)
		{
			BoundSheetRecord record = new BoundSheetRecord() {_name = worksheet.Name, _sheetType = 0x00};
			return record;
		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.BoundSheet8;
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			// The entry is recorded before the offset is written, so the stored position is the
			// offset of that uint field itself.
			context.SheetToPosition.Add(this, context.Position);
			context.Writer.Write(_streamPos);
			context.Writer.Write((byte)_visibility);
			context.Writer.Write(_sheetType);
			_name.Write(context);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			context.Boundsheets.Enqueue(this);

			_streamPos = context.ReadUInt32();
			_visibility = (SheetState)context.ReadByte();
			_sheetType = context.ReadByte();
			_name.Read(context.Reader);
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			context.BoundSheets.Add(this);
		}

		public void ApplyToSheet(Sheet ws, BiffReaderWorkbookContext context)
		{
			context.GetActions(ActionType.Sheet).Add(
				(Action)((param) =>
					{
						ws.SetName((string)this._name);
						// Only SheetState.Visible shows the sheet; every other state hides it.
						ws.IsVisible = this._visibility == SheetState.Visible;
					}));
		}
	}
}
