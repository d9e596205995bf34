using IO = System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records.Styling
{
    /// <summary>
    /// The value of one formatting property of a style extension; its layout depends on the
    /// property type.
    /// </summary>
    internal abstract class XFPropValue
    {
        /// <summary>
        /// The number of bytes written.
        /// </summary>
        public abstract int Length { get; }
        public abstract void Read(IO.BinaryReader reader, int length);
        public abstract void Write(IO.BinaryWriter writer);
    }
}
