using System;
using System.Diagnostics.Contracts;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.32
    internal class OfficeArtFPSPL : OfficeArtRecord
    {
        // spid specifies the shape ID of a shape to include in the current OfficeArtSpgrContainer that
        // had its corresponding Sh.fReused field set to 1.
        private uint spidab;

        /// <summary>
        /// The record body is a single 32-bit value, spidab, read and written as is.
        /// </summary>
        public override RecType RecordType
        {
            get { return RecType.OfficeArtFPSPL; }
        }

        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            spidab = context.ReadUInt32();
        }

        protected override byte Version
        {
            get { return 0; }
        }

        /// <summary>
        /// The body holds only the 4-byte spidab, and 4 is reported here; the header length is
        /// computed from this value.
        /// </summary>
        protected override int ByteLength
        {
            get { return 4; }
        }

        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            context.Write( spidab );
        }
    }
}
