using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A structure of a conditional formatting record that reads and writes itself.
    /// </summary>
    internal abstract class CFBase
    {
        public abstract void Read(BinaryReader reader);
        public abstract void Write(BinaryWriter writer);
    }
}
