/*
 * Holds a list of MSOCR colours for the drawing group's recently used colours. The colour count is
 * not stored in the body; it travels in the header's recInstance. Reading uses that count to
 * decide how many colours follow, and PrepareHeader writes the list count back into recInstance
 * before writing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;

    // 2.2.28 OfficeArtColorMRUContainer
    internal class OfficeArtColorMRUContainer : OfficeArtRecord
    {
        public override RecType RecordType
        {
            get { return RecType.OfficeArtColorMRUContainer; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(this.rhrecVer == 0);
            // recInstance is the colour count, so an instance of 0 reads no colours and leaves the
            // list empty.
            for (int i = 0; i < this.rhrecInstance; i++)
            {
                MSOCR item = new MSOCR();
                item.Read(context.Reader);
                this.rgmsocr.Add(item);
            }
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            // Every colour has the same fixed size, so this equals count × MSOCR.ByteLength.
            get { return this.rgmsocr.Sum(item => MSOCR.ByteLength); }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            // Holds only after PrepareHeader has copied the list count into the header.
            Contract.Assert(this.rgmsocr.Count == this.rhrecInstance);

            // If the count is zero, there is no data. The loop does nothing
            foreach (var item in this.rgmsocr)
            {
                item.Write(context.Writer);
            }
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            // recVer MUST be 0
            // recInstance MUST be the number of (RGBA) colors in rgmsocr.
            rh.recInstance = (ushort) this.rgmsocr.Count;
        }

        /// <summary>
        /// Colours in stream order; filled by ReadNoHeader and written back in the same order.
        /// </summary>
        private readonly List<MSOCR> rgmsocr = new List<MSOCR>();

        public OfficeArtColorMRUContainer()
        {
        }
    }
}
