/*
 * Reads and writes one 22-byte gradient stop and converts it to and from GradientStop, splitting
 * the colour into type, value and tint through XColor.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A stop of a gradient fill [MS-XLS 2.5.157]: 16-bit colour type, 32-bit colour value, the
    /// position from 0 to 1, then the tint, 22 bytes.
    /// </summary>
    internal class GradStop
    {
        /// <summary>
        /// 2 bytes of type, 4 of value, and 8 each for position and tint.
        /// </summary>
        public const int Length = 22;

        private XColorType _type;
        private uint _value;
        private double _position;
        /// <summary>
        /// Unlike in FullColorExt, the tint is stored here as an unscaled double.
        /// </summary>
        private double _tint;

        public GradStop()
        {
        }

        public GradStop(GradientStop stop)
        {
            _type = XColor.TypeOf(stop.Color);
            _value = XColor.GetValue(stop.Color);
            _tint = XColor.GetTint(stop.Color);
            _position = stop.Position;
        }

        public void Read(BinaryReader reader)
        {
            // The value comes before the position, so the fields are not read in declaration
            // order.
            _type = (XColorType)reader.ReadUInt16();
            _value = reader.ReadUInt32();
            _position = reader.ReadDouble();
            _tint = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)_type);
            writer.Write(_value);
            writer.Write(_position);
            writer.Write(_tint);
        }

        public GradientStop ToStop()
        {
            return new GradientStop(XColor.ToColor(_type, _value, _tint), _position);
        }
    }
}
