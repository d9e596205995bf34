/*
 * Shape or drawing property table record with version 3. The property count travels in the
 * header's recInstance, and the body is read and written by OfficeArtRGFOPTE. Reading passes the
 * count and the header length on, then checks that exactly recLen bytes were used. PrepareHeader
 * copies the property count into the header before writing. The property getters and AddProperty
 * forward to the same table.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Diagnostics.Contracts;

    // 2.2.22 OfficeArtFOPT
    internal class OfficeArtFOPT : OfficeArtRecord
    {
        private OfficeArtRGFOPTE _fopt = new OfficeArtRGFOPTE();

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFOPT; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            var start = context.Reader.BaseStream.Position;
            Contract.Assert(this.rhrecVer == 3);
            Contract.Assert(this.rhrecType == RecType.OfficeArtFOPT);
            this._fopt = new OfficeArtRGFOPTE();
            // The instance gives the number of properties, and recLen bounds the whole body,
            // including any data that follows the fixed entries.
            this._fopt.Read(context.Reader, (int) rhrecInstance, rhrecLen);
            // The table must use exactly the length stated in the header.
            Contract.Assert(context.BaseStream.Position - start == rhrecLen);
        }

        protected override byte Version
        {
            get { return 3; }
        }

        // NOT including header size?
        protected override int ByteLength
        {
            get { return _fopt.ByteLength; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            var start = context.BaseStream.Position;
            Contract.Assert(this.rhrecVer == 3);
            Contract.Assert(this.rhrecType == RecType.OfficeArtFOPT);
            // It is NOT required that we perform padding of the content. Basically the only thing a normal reader wants to know is rhrecLen
            this._fopt.Write(context.Writer);
            // The bytes written must match the header length, which comes from ByteLength.
            Contract.Assert(context.BaseStream.Position - start == rhrecLen);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            // The instance is the current property count, so properties added after this call are
            // not reflected in the header.
            rh.recInstance = _fopt.Count;
        }

        public int? GetOptionalIntegerProperty(OpId id)
        {
            return this._fopt.GetOptionalIntegerProperty(id);
        }

        public void AddProperty(OfficeArtFOPTE property)
        {
            this._fopt.AddProperty(property);
        }

        
        public void AddProperty(OpId opid, object value)
        {
            // Wraps the id and value in a new property entry before adding it.
            this.AddProperty(new OfficeArtFOPTE(opid, value));
        }

        public string GetOptionalStringProperty(OpId pibName)
        {
            return this._fopt.GetOptionalStringProperty(pibName);
        }
    }
}
