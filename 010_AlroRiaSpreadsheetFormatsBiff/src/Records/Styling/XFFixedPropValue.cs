using IO = System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records.Styling
{
    /// <summary>
    /// A property value that is not decoded: its bytes are kept as read.
    /// </summary>
    internal abstract class XFFixedPropValue : XFPropValue
    {
        private byte[] _data = new byte[0];

        public override int Length => _data.Length;

        public override void Read(IO.BinaryReader reader, int length)
        {
            _data = reader.ReadBytes(length);
        }

        public override void Write(IO.BinaryWriter writer)
        {
            writer.Write(_data);
        }
    }
}
