/*
 * Stores a number cell as an 8-byte double that ReadValue fills and WriteValue writes back.
 * GetValue returns it boxed as the cell value without using the context.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A cell holding a number as an 8-byte double.
	/// </summary>
	internal class NumberRecord : CellValueRecord
	{
		private double _value;

		public NumberRecord()
		{
		}

		public NumberRecord(double value, Cell cell, BiffWriterWorkbookContext context)
			: base(cell, context)
		{
			_value = value;
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Number; }
		}

		protected override object GetValue(BiffReaderWorkbookContext context)
		{
			return _value;
		}

		/// <summary>
		/// Always reads 8 bytes, whatever length is passed in.
		/// </summary>
		protected override void ReadValue(BinaryReader reader, int length)
		{
			_value = reader.ReadDouble();
		}

		protected override void WriteValue(BinaryWriter writer)
		{
			writer.Write(_value);
		}
	}
}
