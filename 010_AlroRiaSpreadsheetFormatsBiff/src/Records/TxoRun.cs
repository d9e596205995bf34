/*
 * Wraps a FormatRun and two 16-bit unused fields as one run entry, passing Index and FontId
 * through to the FormatRun. Read takes the FormatRun first and the two fields after it, and Write
 * emits them in that same order.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TxoRun
    {
        FormatRun _formatRun;
        ushort _unused1;
        ushort _unused2;

        public TxoRun(FormatRun formatRun)
        {
            _formatRun = formatRun;
        }
        public TxoRun(){}

        public int Index
        {
            get { return _formatRun.Index; }
        }

        public ushort FontId
        {
            get { return _formatRun.FontId; }
        }

        /// <summary>
        /// After the parameterless constructor _formatRun stays null until this runs, so Index,
        /// FontId and Write need Read or the FormatRun constructor first.
        /// </summary>
        public void Read(MultiBinaryReader reader)
        {
            _formatRun = new FormatRun(reader);
            _unused1 = reader.ReadUInt16();
            _unused2 = reader.ReadUInt16();
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            _formatRun.Write(writer);
            writer.Write(_unused1);
            writer.Write(_unused2);
        }
    }
}
