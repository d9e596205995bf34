/*
 * Holds a colour as read, so Write puts back the same 16 bytes, and converts it to and from
 * SpreadsheetColor through XColor with the tint scaled to a 16-bit integer.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A colour of an XF extension [MS-XLS 2.5.155]: 16-bit colour type, 16-bit tint (scaled by
	/// 32767), 32-bit value, then 8 unused bytes.
	/// </summary>
	internal class FullColorExt : ExtPropValueBase
	{
		private XColorType _type;
		private short _tintShade;
		private uint _value;
		/// <summary>
		/// Kept so that the 8 unused bytes are written back as read.
		/// </summary>
		private ulong _unused;

		public static bool CanCreate(SpreadsheetColor color)
		{
			return XColor.CanCreate(color);
		}

		/// <summary>
		/// The tint is scaled by 32767 and truncated: 0.5 becomes 16383, which ToColor turns back
		/// into about 0.49998.
		/// </summary>
		public static FullColorExt Create(SpreadsheetColor color)
		{
			return new FullColorExt
			{
				_type = XColor.TypeOf(color),
				_tintShade = (short)(XColor.GetTint(color) * 32767),
				_value = XColor.GetValue(color),
			};
		}

		public SpreadsheetColor ToColor()
		{
			return XColor.ToColor(_type, _value, _tintShade / 32767.0);
		}

		public override int Length
		{
			get { return 16; }
		}

		public override void Read(BinaryReader reader)
		{
			_type = (XColorType)reader.ReadUInt16();
			_tintShade = reader.ReadInt16();
			_value = reader.ReadUInt32();
			_unused = reader.ReadUInt64();
		}

		public override void Write(BinaryWriter writer)
		{
			writer.Write((ushort)_type);
			writer.Write(_tintShade);
			writer.Write(_value);
			writer.Write(_unused);
		}
	}
}
