using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// A tertiary option table; the number of properties comes from the header instance and their
    /// total size from the header length.
    /// </summary>
    internal class OfficeArtTertiaryFOPT : OfficeArtRecord
    {
        #region Fields

        OfficeArtRGFOPTE _rgfopte;

        #endregion

        #region Properties

        public override RecType RecordType { get { return RecType.OfficeArtTertiaryFOPT; } }

        #endregion

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            _rgfopte = new OfficeArtRGFOPTE();
            _rgfopte.Read(context.Reader, (int)rhrecInstance, rhrecLen);
        }

        protected override byte Version
        {
            get { return 0x03; }
        }

        /// <summary>
        /// Valid only after a read; a table built any other way has no property list.
        /// </summary>
        protected override int ByteLength
        {
            get { return _rgfopte.ByteLength; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            _rgfopte.Write(context.Writer);
        }

        /// <summary>
        /// Returns the raw property value, such as the packaged blob, or null when the property is
        /// absent.
        /// </summary>
        public object GetOptionalProperty(OpId id)
        {
            return _rgfopte.GetOptionalProperty(id);
        }
    }
}
