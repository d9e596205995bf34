/*
 * Represents a shape's tertiary property table, which wraps an OfficeArtRGFOPTE list. The header
 * instance carries the property count and the body is the list. OfficeArtSpContainer fills it
 * through AddProperty and reads the metro blob back through GetOptionalProperty.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal class OfficeArtTertiaryFOPT : OfficeArtRecord
    {
        #region Fields

        OfficeArtRGFOPTE _rgfopte = new OfficeArtRGFOPTE();

        #endregion

        #region Properties

        public override RecType RecordType { get { return RecType.OfficeArtTertiaryFOPT; } }

        #endregion

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            // A new list replaces the old one, so a second read does not merge with the first.
            _rgfopte = new OfficeArtRGFOPTE();
            // The instance gives the number of properties, and rhrecLen bounds the bytes the list
            // may read.
            _rgfopte.Read(context.Reader, (int)rhrecInstance, rhrecLen);
        }

        protected override byte Version
        {
            get { return 0x03; }
        }

        protected override int ByteLength
        {
            get { return _rgfopte.ByteLength; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            _rgfopte.Write(context.Writer);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            // The instance is the current property count, so every AddProperty call must happen
            // before the header is prepared.
            rh.recInstance = _rgfopte.Count;
        }

        public void AddProperty(OfficeArtFOPTE property)
        {
            _rgfopte.AddProperty(property);
        }

        public object GetOptionalProperty(OpId id)
        {
            return _rgfopte.GetOptionalProperty(id);
        }
    }
}
