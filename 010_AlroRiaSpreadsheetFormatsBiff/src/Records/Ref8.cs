using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A rectangle of cells as 16-bit first and last rows then first and last columns, the form of future record headers [MS-XLS 2.5.213].
	/// </summary>
	internal struct Ref8
	{
		private ushort _rowFirst;
		private ushort _rowLast;
		private ushort _columnFirst;
		private ushort _columnLast;

		public void Read(BinaryReader reader)
		{
			_rowFirst = reader.ReadUInt16();
			_rowLast = reader.ReadUInt16();
			_columnFirst = reader.ReadUInt16();
			_columnLast = reader.ReadUInt16();
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(_rowFirst);
			writer.Write(_rowLast);
			writer.Write(_columnFirst);
			writer.Write(_columnLast);
		}

		public static explicit operator RangeAddress(Ref8 value)
		{
			return new RangeAddress(new CellAddress(value._rowFirst, value._columnFirst), new CellAddress(value._rowLast, value._columnLast));
		}

		public static explicit operator Ref8(RangeAddress address)
		{
			return new Ref8
			{
				_rowFirst = (ushort)address.TopLeft.Row,
				_rowLast = (ushort)address.BottomRight.Row,
				_columnFirst = (ushort)address.TopLeft.Column,
				_columnLast = (ushort)address.BottomRight.Column,
			};
		}
	}
}
