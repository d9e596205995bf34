namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System.IO;
using System.Text;

	/// <summary>
	///   <para>ECMA-376 Part 4 — Markup Language Reference, 3.2.4 p. 56</para>
	/// </summary>
	internal struct ShortXLUnicodeString : IXLString
	{
		string _value;
		bool _doubleByte;

		public override string ToString()
		{
			return string.Format("{0}({1})", _value, _doubleByte);
		}

		#region IXLString Members

		public void Write(BiffWriterWorkbookContext context, bool isDoubleByte)
		{
			_doubleByte = isDoubleByte;
			Write(context);
		}

		/// <summary>
		///   <para>Write the ShortXLUnicodeString in the specified valueWriter</para>
		///   <para>ECMA-376 Part 4 — Markup Language Reference, 3.2.4 p. 290</para>
		/// </summary>
		public void Write(BiffWriterWorkbookContext writer)
		{
			this.Write(writer.Writer);
		}

		public void Write(BinaryWriter writer)
		{
			// The count byte is the character count, so names longer than 255 characters wrap when
			// cast to byte.
			writer.Write((byte)this._value.Length);
			byte flag = (byte)(this._doubleByte ? 1 : 0);
			writer.Write(flag);	//setting double byte flag
			// In two-byte mode each character takes two bytes, so the bytes written are twice the
			// count byte.
			writer.Write(this.Encoding.GetBytes(this._value)); 
		}

		public void Read(BinaryReader reader)
		{
			// The count is in characters, not bytes; the double-byte flag decides how many bytes
			// follow.
			byte byteCount = reader.ReadByte();

			this._doubleByte = reader.ReadByte() != 0;

			byte[] data;

			if (!this._doubleByte)
			{
				data = reader.ReadBytes(byteCount);
				this._value = Encoding.GetString(data);
			}
			else
			{
				// Two-byte strings take twice the character count in bytes, e.g. a count of 5
				// reads 10 bytes.
				data = reader.ReadBytes(byteCount * 2);
				this._value = Encoding.GetString(data);
			}
		}

		/// <summary>
		///   <para>ECMA-376 Part 4 — Markup Language Reference, 3.2.4 p. 291</para>
		/// </summary>
		public int ByteLength
		{
			get
			{
				// Two header bytes (count and flag) plus the encoded text, e.g. "Arial" in
				// two-byte mode gives 2 + 10 = 12.
				return 2 + this.Encoding.GetByteCount(this._value);
			}
		}

		#endregion

		System.Text.Encoding Encoding
		{
			get
			{
				if (this._doubleByte)
					return XlEncodings.TwoByteEncoding;
				else
					return XlEncodings.OneByteEncoding;
			}
		}

		#region Cast Operators

		public static implicit operator string(ShortXLUnicodeString value)
		{
			return value._value;
		}

		public static implicit operator ShortXLUnicodeString(string value)
		{
			// The flag is set when a character does not fit one byte; a caller may still pass
			// isDoubleByte.
			return new ShortXLUnicodeString { _value = value, _doubleByte = value != null && !XlEncodings.FitsOneByte(value) };
		}

		#endregion
	}
}
