namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Text;

    /// <summary>
    /// [MS-XLS]: Excel Binary File Format (.xls) Structure Specification
    /// https://msdn.microsoft.com/en-us/library/dd953462(v=office.12).aspx
    /// 
    /// This is similar to XLUnicodeStringNoCch except that the Cch is placed before the flag and is using an ushort
    /// </summary>
    internal struct XLUnicodeString : IXLString
    {
        // fHighByte (1 byte): An unsigned integer that specifies the character encoding of the string.
        // This value MUST be 0x00 or 0x01.
        //    0x00: Compressed Unicode 8-bit character encoding ([UNICODE] section 2.5).
        //    0x01: Unicode 16-bit character encoding ([UNICODE] section 2.5).
        private byte fHighByte;

        // rgb (variable): An array of Unicode characters. The encoding of Unicode characters is specified by the fHighByte field.
        private string _value;

        /// <summary>
        /// The flag byte is zero, one byte per character, when every character fits it, else one
        /// (two bytes per character).
        /// </summary>
        public static implicit operator XLUnicodeString(string s)
        {
            return new XLUnicodeString
            {
                _value = s,
                fHighByte = s == null || XlEncodings.FitsOneByte(s) ? (byte)0x00 : (byte)0x01
            };
        }

        // cch (2 bytes): An unsigned integer that specifies the number of characters in the string.
        // The valid range is from 0x0000 to 0xFFFF (65,535).
        public UInt16 Cch
        {
            get
            {
                // A null value counts as zero characters; a length over 65,535 wraps when cast.
                return _value == null ? (UInt16)0 : (UInt16)_value.Length;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", _value, fHighByte);
        }

        public static implicit operator string(XLUnicodeString s)
        {
            return s._value;
        }

        /// <summary>
        /// Reads the two-byte count, then the flag byte, then the characters.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            var startPos = reader.BaseStream.Position;
            UInt16 cch = reader.ReadUInt16();
            this.fHighByte = reader.ReadByte();
            switch (this.fHighByte)
            {
                // Flag zero means one byte per character, so cch bytes follow.
                case 0x00:
                    {
                        byte[] bytes = reader.ReadBytes(cch);
                        _value = XlEncodings.OneByteEncoding.GetString(bytes);
                    }
                    break;
                // Any nonzero flag is treated as two bytes per character, so cch * 2 bytes follow.
                default:
                    {
                        byte[] bytes = reader.ReadBytes(cch * 2);
                        _value = XlEncodings.TwoByteEncoding.GetString(bytes);
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads this XLUnicodeString when the cch has already been read. 
        /// Usually the case when reading a BIFF Record.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="cch"></param>
        public void Read(BinaryReader reader, UInt16 cch)
        {
            // A zero count means no flag byte follows, so nothing more is read and the value stays
            // as it was.
            if (cch == 0)
                return;
            this.fHighByte = reader.ReadByte();
            switch (this.fHighByte)
            {
                case 0x00:
                    {
                        byte[] bytes = reader.ReadBytes(cch);
                        _value = XlEncodings.OneByteEncoding.GetString(bytes);
                    }
                    break;
                default:
                    {
                        byte[] bytes = reader.ReadBytes(cch * 2);
                        _value = XlEncodings.TwoByteEncoding.GetString(bytes);
                    }
                    break;
            }
        }

        public void Write(BiffWriterWorkbookContext writer)
        {
            writer.Write(this.Cch);
            writer.Write(fHighByte);
            if (_value == null)
                return;
            if (fHighByte == 0x00)
            {
                writer.Write(XlEncodings.OneByteEncoding.GetBytes(_value));
            }
            else
            {
                writer.Write(XlEncodings.TwoByteEncoding.GetBytes(_value));
            }
        }

        /// <summary>
        /// Writes count, flag and characters in the same order that Read(BinaryReader) expects.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            var startPos = writer.BaseStream.Position;
            UInt16 cch = this.Cch;
            Contract.Assert(cch == (_value == null ? 0 : (UInt16)_value.Length));

            writer.Write(cch);
            writer.Write(fHighByte);
            // The count and flag are still written for a null value, so it reads back as an empty
            // string.
            if (_value == null)
                return; //nothing more to do;

            if (fHighByte == 0x00)
            {
                writer.Write(XlEncodings.OneByteEncoding.GetBytes(_value));
            }
            else
            {
                writer.Write(XlEncodings.TwoByteEncoding.GetBytes(_value));
            }
        }

        /// <summary>
        /// Writes only the count, for callers that write the flag and characters separately through
        /// WriteNoLength.
        /// </summary>
        public void WriteCharCount(BinaryWriter writer)
        {
            UInt16 cch = (UInt16)(_value == null ? 0 : _value.Length);
            writer.Write(cch);
        }

        /// <summary>
        /// A null value writes nothing at all, not even the flag byte.
        /// </summary>
        public void WriteNoLength(BinaryWriter writer)
        {
            if (_value == null)
                return; //nothing to do

            writer.Write(fHighByte);
            if (fHighByte == 0x00)
            {
                writer.Write(XlEncodings.OneByteEncoding.GetBytes(_value));
            }
            else
            {
                writer.Write(XlEncodings.TwoByteEncoding.GetBytes(_value));
            }
        }

        /// <summary>
        /// Drops embedded NUL characters, and returns null when nothing is left, so "\0\0" becomes
        /// null.
        /// </summary>
        public string CleanString()
        {
            string ret = (string)this;
            if (ret == null) return ret;
            ret = ret.Replace("\0", "");
            if (string.IsNullOrEmpty(ret))
                return null;
            return ret;
        }
    }
}
