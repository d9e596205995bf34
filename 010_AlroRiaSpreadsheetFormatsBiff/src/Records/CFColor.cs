using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A colour of a colour scale or data bar [MS-XLS 2.5.16]: 32-bit colour type, 32-bit value
    /// (absent for the automatic colour), then the tint as a double.
    /// </summary>
    internal class CFColor
    {
        private XColorType _type;
        private uint _value;
        private double _tint;

        public CFColor()
        {
        }

        public CFColor(SpreadsheetColor color)
        {
            _type = XColor.TypeOf(color);
            _value = XColor.GetValue(color);
            _tint = XColor.GetTint(color);
        }

        public void Read(BinaryReader reader)
        {
            _type = (XColorType)reader.ReadUInt32();
            if (_type != XColorType.XCLRAUTO && _type != XColorType.XCLRNINCHED)
                _value = reader.ReadUInt32();
            _tint = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((uint)_type);
            if (_type != XColorType.XCLRAUTO && _type != XColorType.XCLRNINCHED)
                writer.Write(_value);
            writer.Write(_tint);
        }

        public SpreadsheetColor ToColor()
        {
            return XColor.ToColor(_type, _value, _tint);
        }
    }
}
