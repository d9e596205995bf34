/*
 * Reads and writes an eight-byte run entry: a 16-bit character position followed by a 16-bit and a
 * 32-bit unused field, which are kept so they are written back unchanged.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TxOLastRun
    {
        ushort cchText;
        ushort unused1;
        uint unused2;

        /// <summary>
        /// Exposes the stored character position as the entry's index.
        /// </summary>
        public int Index
        {
            get { return cchText; }
        }

        public TxOLastRun(ushort index)
        { 
            cchText = index;
        }

        public TxOLastRun() { }

        public void Read(MultiBinaryReader reader)
        {
            cchText = reader.ReadUInt16();
            unused1 = reader.ReadUInt16();
            unused2 = reader.ReadUInt32();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(cchText);
            writer.Write(unused1);
            writer.Write(unused2);
        }
    }
}
