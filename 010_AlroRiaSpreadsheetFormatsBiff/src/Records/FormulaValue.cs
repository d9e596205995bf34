/*
 * Holds a formula result both as the 64-bit code stored in a record and as the .NET value it came
 * from. A double is stored as its raw IEEE bits. Other values set the top 16 bits to 0xFFFF and
 * use the low byte as a type tag: 0 for a non-empty string, 1 for a boolean, 2 for an error and 3
 * for an empty string. Setting Value updates the code, GetValueFromCode decodes it back, and Read
 * and Write move only the 8-byte code.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    sealed class FormulaValue
    {
        private object _valueCache;
        private ulong _code;
        /// <summary>
        /// Shows the raw code in decimal, not the decoded value.
        /// </summary>
        public override string ToString()
        {
            return "{" + _code + "}";
        }

        public FormulaValue()
        {
        }

        public FormulaValue(object value)
        {
            Value = value;
        }
        void SetCodeFromValue(object value)
        {
            if (value is double)
            {
                _code = ConvertFromDouble((double)value);
            }
            else
                if (value is string)
                {
                    string s = (string)value;
                    if (s.Length > 0)
                    {
                        // Only the type tag is stored; the text itself is not part of the code.
                        _code = 0xFFFF000000000000;
                    }
                    else
                        _code = 0xFFFF000000000003;
                }
                else
                    if (value is bool)
                    {
                        bool bl = (bool)value;
                        // The boolean is kept in bits 16-23, which hold 0x01 for true and 0x00 for
                        // false.
                        if (bl) _code = 0xFFFF000F3F010001;
                        else
                        {
                            _code = 0xFFFF000F3F000001;
                        }

                    }
                    else
                        if (value is Error)
                        {
                            Error err = (Error)value;
                            _code = 0xFFFF000000000002;
                            // The error type is shifted into bits 16 and up. The check below only
                            // matches for types that fit in 8 bits, because decoding masks with
                            // 0x00FF0000.
                            _code |= ((ulong)err.Type) << 16;
                            Error error2 = (Error)GetValueFromCode();
                            Contract.Assert(err.Type == error2.Type);
                        }
        }

        /// <summary>
        /// Reinterprets the bits with no numeric conversion, using a little-endian write followed
        /// by a read; for example, 0x3FF0000000000000 gives 1.0.
        /// </summary>
        double ConvertToDouble(ulong @ulong)
        {
            byte[] buf = new byte[8];
            MemoryStream stream = new MemoryStream(buf);
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(@ulong);
            }
            stream = new MemoryStream(buf);
            using (BinaryReader reader = new BinaryReader(stream))
            {
                return reader.ReadDouble();
            }
        }
        ulong ConvertFromDouble(double @ulong)
        {
            byte[] buf = new byte[8];
            MemoryStream stream = new MemoryStream(buf);
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(@ulong);
            }
            stream = new MemoryStream(buf);
            using (BinaryReader reader = new BinaryReader(stream))
            {
                return reader.ReadUInt64();
            }
        }

        internal object Value
        {
            get
            {
                return _valueCache;
            }
            set
            {
                // Values of any type other than double, string, bool or Error, including null,
                // leave _code unchanged.
                SetCodeFromValue(value);
                _valueCache = value;
            }
        }

        internal object GetValueFromCode()
        {
            // A cached string is returned as it is, because the code holds no text.
            if (Value is string) return Value;

            ulong code16 = _code >> 48;
            if (code16 == 0xFFFF)
            {
                // Tag 0 has no case here, so a code with that tag and no cached string falls
                // through to the double conversion.
                switch ((int)(_code & 0xFF))
                {
                    case 1:
                        ulong booleanByte;
                        // For example, 0xFFFF000F3F010001 has tag 1 and masks to 0x010000, so it
                        // decodes to true.
                        booleanByte = _code & 0x00FF0000;
                        if (booleanByte == 0) return false;
                        return true;
                    case 2:
                        ulong errorCode;
                        errorCode = _code & 0x00FF0000;
                        errorCode >>= 16;
                        return Errors.GetError((ErrorType)errorCode);
                    case 3:
                        return "";


                }
            }

            double r = ConvertToDouble(_code);
            return r;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_code);
        }

        public void Read(BinaryReader reader)
        {
            _code = reader.ReadUInt64();
        }
    }
}
