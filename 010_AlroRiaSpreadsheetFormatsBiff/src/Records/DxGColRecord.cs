/*
 * Holds the default character width as a 16-bit value in 1/256 units. Apply divides it by 256, so
 * 2560 gives a width of 10, and Write stores the raw value unchanged.
 */
using System.Diagnostics.Contracts;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class DxGColRecord : WorksheetLevelRecord
	{
		private ushort _dxgCol;
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_dxgCol = context.ReadUInt16();
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.DxGCol; }
		}


		internal override void Apply(BiffReaderWorksheetContext context)
		{
			
			context.Worksheet.DefaultCharacterWidth = ((double)_dxgCol) / 256;
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.WriteUInt16(_dxgCol );

		}
	}
}
