using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A rectangle of cells (of an array or shared formula, or of a selection): 16-bit rows and
	/// 8-bit columns, 6 bytes [MS-XLS 2.5.215].
	/// </summary>
	internal struct RangeAddress8
	{
		private ushort _rowFirst;
		private ushort _rowLast;
		private byte _columnFirst;
		private byte _columnLast;

		public void Read(BinaryReader reader)
		{
			_rowFirst = reader.ReadUInt16();
			_rowLast = reader.ReadUInt16();
			_columnFirst = reader.ReadByte();
			_columnLast = reader.ReadByte();
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(_rowFirst);
			writer.Write(_rowLast);
			writer.Write(_columnFirst);
			writer.Write(_columnLast);
		}

		public static explicit operator RangeAddress(RangeAddress8 value)
		{
			return new RangeAddress(new CellAddress(value._rowFirst, value._columnFirst), new CellAddress(value._rowLast, value._columnLast));
		}

		public static explicit operator RangeAddress8(RangeAddress address)
		{
			return new RangeAddress8
			{
				_rowFirst = (ushort)address.TopLeft.Row,
				_rowLast = (ushort)address.BottomRight.Row,
				_columnFirst = (byte)address.TopLeft.Column,
				_columnLast = (byte)address.BottomRight.Column,
			};
		}
	}
}
