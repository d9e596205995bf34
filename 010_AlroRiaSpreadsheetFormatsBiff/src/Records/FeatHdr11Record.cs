/*
 * Reads and writes a shared-feature header record with a fixed layout: a future-record header, a
 * 16-bit feature type, a byte, two 32-bit fields, a 32-bit next-list id and a 16-bit field.
 * ReadContent and WriteContent walk those fields in the same order. The int constructor prepares a
 * list-type header with the given next id. The field initializers supply the header's record type
 * and the defaults 1, 0xffffffff and 0xffffffff.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using AlroRia.Spreadsheet.Extensibility;
    using System;
    using System.Diagnostics.Contracts;

    internal class FeatHdr11Record : BiffRecord
    {
        private SharedFeatureType isf;
        private UInt32 idListNext;
        /// <summary>
        /// Preset so that records built by the constructors pass the type assertion in
        /// WriteContent.
        /// </summary>
        private FrtHeader frtHeader = new FrtHeader() { _rt = (ushort)BiffRecordType.FeatHdr11 };
        private UInt32 reserved2 = 0xffffffff;
        private UInt32 reserved3 = 0xffffffff;
        private Byte reserved1 = 1;
        private UInt16 reserved4;

        /// <summary>
        /// next is cast to uint, so a negative value becomes a large id.
        /// </summary>
        public FeatHdr11Record(int next)
        {
            isf = SharedFeatureType.ISFLIST;
            this.idListNext = (uint)next;
        }

        public FeatHdr11Record()
        {
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            this.frtHeader = new FrtHeader();
            this.frtHeader.Read(context.Reader);
            // The embedded header must name this same record type.
            Contract.Assert(this.frtHeader._rt == (ushort)BiffRecordType.FeatHdr11);
            this.isf = (SharedFeatureType)context.ReadUInt16();
            this.reserved1 = context.ReadByte();
            this.reserved2 = context.ReadUInt32();
            this.reserved3 = context.ReadUInt32();
            this.idListNext = context.ReadUInt32();
            this.reserved4 = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.FeatHdr11;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            Contract.Assert(this.frtHeader._rt == (ushort)BiffRecordType.FeatHdr11);
            this.frtHeader.Write(context);
            context.Write((ushort)this.isf);
            context.Write(this.reserved1);
            context.Write(this.reserved2);
            context.Write(this.reserved3);
            context.Write(this.idListNext);
            context.Write(this.reserved4);
        }
    }
}
