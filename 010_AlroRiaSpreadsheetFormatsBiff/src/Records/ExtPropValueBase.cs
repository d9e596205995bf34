using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The value of an extended formatting property (colours, gradient, font scheme, indent).
    /// </summary>
    internal abstract class ExtPropValueBase
    {
        /// <summary>
        /// The number of bytes written.
        /// </summary>
        public abstract int Length { get; }
        public abstract void Read(BinaryReader reader);
        public abstract void Write(BinaryWriter writer);
    }
}
