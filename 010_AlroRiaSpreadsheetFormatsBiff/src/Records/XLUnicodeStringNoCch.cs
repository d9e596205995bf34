namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Text;

    // http://msdn.microsoft.com/en-us/library/dd923324(v=office.12).aspx
    internal struct XLUnicodeStringNoCch : IXLString
    {
        // rgb (variable): An array of Unicode characters.
        // The encoding of Unicode characters is specified by the high_byte field.
        // The number of bytes MUST be equal to cch × ((high_byte & 0x01) + 1).
        private string _value;

        // high_byte (1 byte): A byte whose least significant bit specifies
        // the encoding of the contents in rgb. If this bit is zero, the contents SHOULD be encoded in single byte characters,
        // otherwise double byte characters. All other bits are undefined and SHOULD BE ignored.
        private bool fHighByte;

        public override string ToString()
        {
            return string.Format("{0}({1})", _value, fHighByte);
        }

        /// <summary>
        /// Bytes taken by the characters alone, for example 5 characters in two-byte form take 10
        /// bytes.
        /// </summary>
        public int ByteLength
        {
            get
            {
                Contract.Assert(_value != null);
                if (fHighByte)
                    return _value.Length * 2;
                else
                    return _value.Length;
            }
        }

        public int TotalByteLength
        {
            get
            {
                // The extra byte is the flag byte that comes before the characters.
                return ByteLength + 1;
            }
        }

        // requires count (read from cch - see http://msdn.microsoft.com/en-us/library/dd907464(v=office.12).aspx )
        public void Read(BinaryReader reader, int count)
        {
            // Round-trip check: whatever Read takes from the stream must match what Write
            // produces.
            ReadWriteChecker.CheckStruct(
            (ref XLUnicodeStringNoCch t, BinaryReader r) =>
            {
                t.Read(r, count);
            },
            (ref XLUnicodeStringNoCch t, BinaryWriter w) =>
            {
                t.Write(w);
            }, reader, ref this);

            byte highByte = reader.ReadByte();
            // Only the lowest bit picks the encoding; the other bits are ignored.
            this.fHighByte = (highByte & (1 << 0)) != 0;

            if (this.fHighByte)
            {
                _value = XlEncodings.TwoByteEncoding.GetString(reader.ReadBytes(count * 2));
            }
            else
            {
                byte[] b = reader.ReadBytes(count);
                _value = XlEncodings.OneByteEncoding.GetString(b);
            }
        }

        public static explicit operator string(XLUnicodeStringNoCch s)
        {
            return s._value;
        }

        public static explicit operator XLUnicodeStringNoCch(string s)
        {
            return new XLUnicodeStringNoCch
            {
                _value = s
            };
        }

        public void Write(BinaryWriter writer)
        {
            //http://msdn.microsoft.com/en-us/library/office/dd958850(v=office.12).aspx
            //> The XLUnicodeRichExtendedString structure SHOULD be handled as an XLUnicodeStringNoCch structure.


            byte highByte = 0x00;
            if (this.fHighByte)
                highByte = 0x01;

            // The flag byte comes first and is always either 0x00 or 0x01.
            writer.Write(highByte);

            if (!this.fHighByte)
            {
                byte[] hi = XlEncodings.OneByteEncoding.GetBytes(_value);
                byte[] b = XlEncodings.OneByteEncoding.GetBytes(_value);
                writer.Write(b);
            }
            else
            {
                byte[] b = XlEncodings.TwoByteEncoding.GetBytes(_value);
                writer.Write(b);
            }
        }

        /// <summary>
        /// The characters may be split across several records. Each later part starts with its own
        /// flag byte, so the encoding can change partway through.
        /// </summary>
        public void ReadMulti(MultiBinaryReader readers, UInt16 count)
        {
            byte highByte = readers.ReadByte();
            int remaining = count;
            fHighByte = (highByte & (1 << 0)) != 0;

            bool curFHighByte = fHighByte;
            StringBuilder result = new StringBuilder();
            bool first = true;

            while (remaining > 0)
            {
                if (!first)
                {
                    // continues on, reread the highByte
                    highByte = readers.ReadByte();
                    curFHighByte = (highByte & (1 << 0)) != 0;
                    // Once any part uses two-byte characters, the whole string is marked two-byte
                    // for rewriting.
                    fHighByte |= curFHighByte;
                }
                if (curFHighByte)
                {
                    // Reads as many bytes as the current record still holds. remaining drops by the
                    // number of characters actually read, and the loop continues in the next
                    // record.
                    var bytes = readers.AttemptReadBytes(remaining * 2);
                    var str = XlEncodings.TwoByteEncoding.GetString(bytes);
                    result.Append(str);
                    remaining -= (bytes.Length / 2);
                }
                else
                {
                    var bytes = readers.AttemptReadBytes(remaining);
                    var str = XlEncodings.OneByteEncoding.GetString(bytes);
                    result.Append(str);
                    remaining -= bytes.Length;
                }
                first = false;
            }

            this._value = result.ToString();
        }
    }
}
