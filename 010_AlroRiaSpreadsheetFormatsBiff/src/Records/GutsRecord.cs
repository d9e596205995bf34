using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The room for outline symbols: widths of the row and column symbol areas, then the deepest
	/// row and column outline levels plus one (0 without outline).
	/// </summary>
	internal class GutsRecord : BiffRecord
	{
		private ushort _dxRwGut;
		private ushort _dyColGut;
		private ushort _iLevelRwMac;
		private ushort _iLevelColMac;

		public GutsRecord()
		{
		}

		public GutsRecord(Worksheet worksheet)
		{
			int rowLevel = worksheet.Rows.Select(r => r.OutlineLevel).DefaultIfEmpty(0).Max();
			int columnLevel = worksheet.Columns.Select(c => c.OutlineLevel).DefaultIfEmpty(0).Max();
			_iLevelRwMac = (ushort)(rowLevel > 0 ? rowLevel + 1 : 0);
			_iLevelColMac = (ushort)(columnLevel > 0 ? columnLevel + 1 : 0);
			_dxRwGut = (ushort)(rowLevel > 0 ? 12 + 14 * rowLevel : 0);
			_dyColGut = (ushort)(columnLevel > 0 ? 12 + 14 * columnLevel : 0);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Guts; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_dxRwGut = context.ReadUInt16();
			_dyColGut = context.ReadUInt16();
			_iLevelRwMac = context.ReadUInt16();
			_iLevelColMac = context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_dxRwGut);
			context.Write(_dyColGut);
			context.Write(_iLevelRwMac);
			context.Write(_iLevelColMac);
		}
	}
}
