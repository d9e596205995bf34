using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A string of the shared string table [MS-XLS 2.5.293]: character count, flags, the counts
	/// of formatting runs and of phonetic data when present, the characters, then the runs and the
	/// phonetic data, which are kept as read. Equal texts are equal strings.
	/// </summary>
	internal sealed class XLUnicodeRichExtendedString : IXLString, IEquatable<XLUnicodeRichExtendedString>
	{
		private string _value;
		private StringFlags _flags;
		private byte[] _runs = new byte[0];
		private byte[] _extRst = new byte[0];

		public static explicit operator XLUnicodeRichExtendedString(string s)
		{
			return new XLUnicodeRichExtendedString { _value = s, _flags = XlEncodings.FitsOneByte(s) ? StringFlags.None : StringFlags.HighByte };
		}

		public static explicit operator string(XLUnicodeRichExtendedString s)
		{
			return s._value;
		}

		private bool IsHighByte { get { return (_flags & StringFlags.HighByte) != 0; } }

		/// <summary>
		/// The number of bytes the string takes when written.
		/// </summary>
		public int Length
		{
			get
			{
				return 3 + ((_flags & StringFlags.RichSt) != 0 ? 2 : 0) + ((_flags & StringFlags.ExtSt) != 0 ? 4 : 0)
					+ _value.Length * (IsHighByte ? 2 : 1) + _runs.Length + _extRst.Length;
			}
		}

		/// <summary>
		/// Characters cut by the end of a record go on in the next one after a new flags byte,
		/// whose encoding holds for the rest.
		/// </summary>
		public static XLUnicodeRichExtendedString Read(MultiBinaryReader reader)
		{
			var result = new XLUnicodeRichExtendedString();
			int count = reader.ReadUInt16();
			result._flags = (StringFlags)reader.ReadByte();
			int runCount = (result._flags & StringFlags.RichSt) != 0 ? reader.ReadUInt16() : 0;
			int extLength = (result._flags & StringFlags.ExtSt) != 0 ? reader.ReadInt32() : 0;
			bool highByte = result.IsHighByte;
			var text = new System.Text.StringBuilder();
			bool first = true;
			while (text.Length < count)
			{
				if (!first)
				{
					highByte = (reader.ReadByte() & 0x01) != 0;
					if (highByte)
						result._flags |= StringFlags.HighByte;
				}
				int left = count - text.Length;
				byte[] bytes = reader.AttemptReadBytes(highByte ? left * 2 : left);
				text.Append((highByte ? XlEncodings.TwoByteEncoding : XlEncodings.OneByteEncoding).GetString(bytes));
				first = false;
			}
			result._value = text.ToString();
			result._runs = reader.ReadBytes(runCount * 4);
			result._extRst = reader.ReadBytes(extLength);
			return result;
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)_value.Length);
			writer.Write((byte)_flags);
			if ((_flags & StringFlags.RichSt) != 0)
				writer.Write((ushort)(_runs.Length / 4));
			if ((_flags & StringFlags.ExtSt) != 0)
				writer.Write(_extRst.Length);
			writer.Write((IsHighByte ? XlEncodings.TwoByteEncoding : XlEncodings.OneByteEncoding).GetBytes(_value));
			writer.Write(_runs);
			writer.Write(_extRst);
		}

		public bool Equals(XLUnicodeRichExtendedString other)
		{
			return other != null && other._value == _value;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as XLUnicodeRichExtendedString);
		}

		public override int GetHashCode()
		{
			return _value == null ? 0 : _value.GetHashCode();
		}

		public override string ToString()
		{
			return _value;
		}
	}
}
