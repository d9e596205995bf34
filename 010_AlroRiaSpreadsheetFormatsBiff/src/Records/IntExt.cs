/*
 * Stores a single byte as an extended property value; Length reports 1, matching the one byte that
 * Read and Write transfer.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class IntExt : ExtPropValueBase
    {
        byte _value;

        public IntExt(byte value)
        {
            _value = value;
        }
        public IntExt()
        {
        }

        public override void Read(BinaryReader reader)
        {
            _value = reader.ReadByte();
        }

        public override int Length
        {
            get { return 1; }
        }

        public byte Value
        {
            get { return _value; }
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write(_value);
        }
    }
}
