/*
 * Fixed 8-byte drawing record holding two 32-bit values: a shape count and the current shape id.
 * Reading and writing both check the header: version 0, length 8 and instance at most 4094.
 * PrepareHeader sets the length to 8 so the write-side check holds. OfficeArtDgContainer builds it
 * with the two-argument constructor when no record was read.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Diagnostics.Contracts;

    // 2.2.19 OfficeArtFDG
    internal class OfficeArtFDG : OfficeArtRecord
    {
        private uint csp;
        private uint spidCur;

        public OfficeArtFDG(uint count, uint spId)
        {
            csp = count;
            spidCur = spId;
        }

        public OfficeArtFDG()
        {
        }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFDG; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            // Reading needs a header that is already filled in: version 0, length exactly 8 and
            // instance at most 4094.
            Contract.Assert(this.rhrecInstance <= 4094);
            Contract.Assert(this.rhrecVer == 0);
            Contract.Assert(this.rhrecType == RecType.OfficeArtFDG);
            Contract.Assert(this.rhrecLen == 8);

            csp = context.ReadUInt32();
            spidCur = context.ReadUInt32();
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            get { return 8; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(this.rhrecInstance <= 4094);
            Contract.Assert(this.rhrecVer == 0);
            Contract.Assert(this.rhrecType == RecType.OfficeArtFDG);
            Contract.Assert(this.rhrecLen == 8);

            context.Write(csp);
            context.Write(spidCur);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            // Only the length is set here; the instance is left as it is, and the write checks
            // still need it to be at most 4094.
            rh.recLen = 8;
        }
    }
}
