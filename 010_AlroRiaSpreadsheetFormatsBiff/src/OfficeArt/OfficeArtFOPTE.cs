using System;
using System.IO;
using System.IO.Packaging;
using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-ODRAW] 2.2.7
    /// <summary>
    /// One property table entry: its id and a 4-byte value. A complex entry (text, a blob) holds
    /// the byte count there and its bytes come after all the fixed entries.
    /// </summary>
    internal class OfficeArtFOPTE
    {
        private OfficeArtFOPTEOPID _opid;
        private int _op;
        private byte[] _complexData;

        public OfficeArtFOPTE()
        {
        }

        /// <summary>
        /// Text is stored as UTF-16 ending with a null character, a byte array as it is; colours,
        /// numbers and flags as their 32-bit value.
        /// </summary>
        public OfficeArtFOPTE(OpId opid, object value)
        {
            if (value is string)
                _complexData = Encoding.Unicode.GetBytes((string)value + "\0");
            else if (value is byte[])
                _complexData = (byte[])value;
            else if (value is OfficeArtCOLORREF)
                _op = ((OfficeArtCOLORREF)value).ToInt();
            else
                _op = Convert.ToInt32(value);
            if (_complexData != null)
                _op = _complexData.Length;
            _opid = new OfficeArtFOPTEOPID(opid, _complexData != null);
        }

        public OpId OpId { get { return _opid.Opid; } }

        public int ByteLength
        {
            get { return 6 + (_complexData != null ? _complexData.Length : 0); }
        }

        public void Read(BinaryReader reader)
        {
            _opid.Read(reader);
            _op = reader.ReadInt32();
        }

        public void ReadComplexPart(BinaryReader reader)
        {
            if (_opid.fComplex)
                _complexData = reader.ReadBytes(_op);
        }

        public void Write(BinaryWriter writer)
        {
            _opid.Write(writer);
            writer.Write(_op);
        }

        public void WriteComplexPart(BinaryWriter writer)
        {
            if (_complexData != null)
                writer.Write(_complexData);
        }

        public int? GetIntValue()
        {
            if (_opid.fComplex)
                return null;
            return _op;
        }

        public string GetStringValue()
        {
            if (_complexData == null)
                return null;
            return Encoding.Unicode.GetString(_complexData).TrimEnd('\0');
        }

        /// <summary>
        /// The metro blob is a package (a zip of Open XML parts); other complex entries give their
        /// text, simple ones their number.
        /// </summary>
        public object GetValue()
        {
            if (!_opid.fComplex)
                return _op;
            if (OpId == OpId.MetroBlob)
                return Package.Open(new MemoryStream(_complexData), FileMode.Open, FileAccess.Read);
            return GetStringValue();
        }
    }
}
