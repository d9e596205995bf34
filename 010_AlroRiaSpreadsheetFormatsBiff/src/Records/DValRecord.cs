/*
 * Holds a data-validation header made of a 16-bit flags word, two 32-bit position values, an
 * object id and a count, read and written in that fixed order. Only flag bits 0x0001 and 0x0004
 * are kept as booleans. Any other flag bits are dropped on read and written back as zero.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    // flags, xLeft, yTop, idObj, idvMac
    internal class DValRecord : BiffRecord
    {
        private uint xLeft, yTop, idObj, idvMac;

        private bool fWnClosed = false;

        private bool C = true;

        /// <summary>
        /// Builds a header for writing, storing count in idvMac and setting every bit of idObj. The
        /// position fields stay zero, C stays true and fWnClosed stays false.
        /// </summary>
        public DValRecord(int count)
        {
            idvMac = (uint)count;
            idObj = 0xffffffff; // -1
        }

        public DValRecord()
            : base()
        {

        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            ReadReader(context.Reader);
        }

        private void ReadReader(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(
                new Action<DValRecord, BinaryReader>((t, r) => t.ReadReader(r)),
                new Action<DValRecord, BinaryWriter>((t, w) => t.WriteWriter(w)),
                reader, this);
            ushort flags = reader.ReadUInt16();
            // Bit 0x0001 maps to fWnClosed and bit 0x0004 maps to C. Bit 0x0002 and the bits above
            // 0x0004 are not kept.
            fWnClosed = ((flags & 0x0001) != 0);
            C = ((flags & 0x0004) != 0);
            xLeft = reader.ReadUInt32();
            yTop = reader.ReadUInt32();
            idObj = reader.ReadUInt32();
            idvMac = reader.ReadUInt32();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DVal; }
        }


        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            WriteWriter(context.Writer);
        }

        private void WriteWriter(BinaryWriter writer)
        {
            // The word starts at zero, so only bits 0x0001 and 0x0004 can be set. For example,
            // fWnClosed false and C true writes 0x0004, and both true writes 0x0005.
            ushort flags = 0x0000;
            if(fWnClosed) flags = 0x0001;
            if (C) flags |= 0x0004;
            writer.Write(flags);
            writer.Write(xLeft);
            writer.Write(yTop);
            writer.Write(idObj);
            writer.Write(idvMac);
        }
    }
}
