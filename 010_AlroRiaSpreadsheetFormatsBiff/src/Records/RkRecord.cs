/*
 * A numeric cell whose value is held as an RKNumber. The writing constructor converts the double
 * into that form, and GetValue converts it back to double.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A cell holding a number in the 4-byte RK form.
	/// </summary>
	internal class RkRecord : CellValueRecord
	{
		private RKNumber _value;

		public RkRecord()
		{
		}

		public RkRecord(double value, Cell cell, BiffWriterWorkbookContext context)
			: base(cell, context)
		{
			_value = (RKNumber)value;
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RK; }
		}

		protected override object GetValue(BiffReaderWorkbookContext context)
		{
			return (double)_value;
		}

		protected override void ReadValue(BinaryReader reader, int length)
		{
			// The length argument is ignored, so RKNumber.Read alone decides how many bytes are
			// consumed.
			_value.Read(reader);
		}

		protected override void WriteValue(BinaryWriter writer)
		{
			_value.Write(writer);
		}
	}
}
