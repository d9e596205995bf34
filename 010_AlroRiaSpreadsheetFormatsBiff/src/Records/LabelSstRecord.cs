/*
 * Stores a text cell as a 32-bit shared-string index. Writing looks the cell's string up in the
 * writer's string table; reading keeps the raw index until the value is asked for.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A cell holding text, given by its index in the shared string table.
	/// </summary>
	internal class LabelSstRecord : CellValueRecord
	{
		private int _isst;

		public LabelSstRecord()
		{
		}

		public LabelSstRecord(Cell cell, BiffWriterWorkbookContext context)
			: base(cell, context)
		{
			// The cell value must be a string, which is converted to the rich string type to find
			// its index.
			_isst = context.StringTable[(XLUnicodeRichExtendedString)(string)cell.Value];
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.LabelSst; }
		}

		protected override object GetValue(BiffReaderWorkbookContext context)
		{
			// The index stored in the file is first translated through the reader's id table, then
			// used to pick the workbook's shared string.
			return context.Workbook.SharedStrings[context.StringIdToStringIndexTable[_isst]];
		}

		protected override void ReadValue(BinaryReader reader, int length)
		{
			_isst = reader.ReadInt32();
		}

		protected override void WriteValue(BinaryWriter writer)
		{
			writer.Write(_isst);
		}
	}
}
