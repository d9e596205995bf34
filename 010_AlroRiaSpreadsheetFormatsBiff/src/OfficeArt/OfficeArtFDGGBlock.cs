/*
 * Drawing group record. It is a 16-byte FDGG head (spidMax, cidcl, cspSaved, cdgSaved) followed by
 * one 8-byte IDCL entry for each value of cidcl past the first. cidcl is always one more than the
 * number of entries, so cidcl 3 means two entries and a record length of 16 + 2×8 = 32.
 * PrepareHeader recomputes cidcl from the entry list, so it must run before WriteNoHeader's count
 * check. Prepare seeds one entry and fixed head values.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using List = System.Collections.Generic.List<OfficeArtIDCL>;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Linq;

    // 2.2.14 OfficeArtFDGGBlock
    internal class OfficeArtFDGGBlock : OfficeArtRecord
    {
        private readonly List Rgidcl = new List();
        private OfficeArtFDGG _head = new OfficeArtFDGG();

        public override RecType RecordType
        {
            get
            {
                // Checks that the class name matches the enum name.
                Contract.Assert(this.GetType().Name == RecType.OfficeArtFDGGBlock.ToString());
                return RecType.OfficeArtFDGGBlock;
            }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(rhrecVer == 0);
            Contract.Assert(rhrecInstance == 0);
            Contract.Assert(rhrecType == RecType.OfficeArtFDGGBlock);

            this._head = new OfficeArtFDGG();
            this._head.Read(context.Reader);

            // The header length must agree with the entry count implied by cidcl.
            Contract.Assert(rhrecLen == 16 + (this._head.cidcl - 1) * 8);
            // Cleared so that reading again replaces the entries instead of adding to them.
            this.Rgidcl.Clear();
            for (var i = 0; i < this._head.cidcl - 1; i++)
            {
                var item = new OfficeArtIDCL();
                item.Read(context.Reader);
                this.Rgidcl.Add(item);
            }
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            get { return OfficeArtFDGG.ByteLength + this.Rgidcl.Sum(item => OfficeArtIDCL.ByteLength); }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 0);
            Contract.Assert(rhrecInstance == 0);
            Contract.Assert(rhrecType == RecType.OfficeArtFDGGBlock);

            Contract.Assert(Rgidcl.Count == this._head.cidcl - 1);
            this._head.Write(context.Writer);
            foreach (var item in Rgidcl) item.Write(context.Writer);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            rh.recInstance = 0; // Always zero
            // Keeps the head in step with the list so the write-side check passes.
            this._head.cidcl = (uint) (this.Rgidcl.Count + 1);
        }

        /// <summary>
        /// Appends an entry on every call, so calling it twice leaves two seeded entries.
        /// </summary>
        public void Prepare()
        {
            Rgidcl.Add(new OfficeArtIDCL(2, 1));
            _head.spidMax = 2029;
            _head.cdgSaved = 1;
            _head.cspSaved = 2;
        }
        /// <summary>
        /// The 16-byte head as four 32-bit values, read and written in field order spidMax, cidcl,
        /// cspSaved, cdgSaved.
        /// </summary>
        private class OfficeArtFDGG
        {
            internal uint cdgSaved;
            internal uint cidcl;
            internal uint cspSaved;
            internal uint spidMax;

            public static int ByteLength
            {
                get { return 16; }
            }

            public void Read(BinaryReader reader)
            {
                spidMax = reader.ReadUInt32();
                cidcl = reader.ReadUInt32();
                cspSaved = reader.ReadUInt32();
                cdgSaved = reader.ReadUInt32();
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(spidMax);
                writer.Write(cidcl);
                writer.Write(cspSaved);
                writer.Write(cdgSaved);
            }
        }
    }
}
