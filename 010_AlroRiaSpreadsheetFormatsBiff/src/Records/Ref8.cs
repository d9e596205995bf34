using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A rectangle of cells as 16-bit first and last rows then first and last columns, the form of future record headers [MS-XLS 2.5.213]:
	/// the same bytes as a Ref8U.
	/// </summary>
	internal struct Ref8
	{
		private Ref8U _ref;

		public void Read(BinaryReader reader)
		{
			_ref.Read(reader);
		}

		public void Write(BinaryWriter writer)
		{
			_ref.Write(writer);
		}

		public static explicit operator Ref8(RangeAddress address)
		{
			return new Ref8 { _ref = (Ref8U)address };
		}
	}
}
