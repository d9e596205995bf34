/*
 * Reads and writes a child anchor as four 32-bit integers in the order left, top, right, bottom,
 * and keeps them exactly as read.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtChildAnchor : OfficeArtRecord
    {
        int xLeft, xRight, yBottom, yTop;
        public override RecType RecordType
        {
            get { return RecType.OfficeArtChildAnchor; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            xLeft = context.ReadInt32();
            yTop = context.ReadInt32();
            xRight = context.ReadInt32();
            yBottom = context.ReadInt32();
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            // Four Int32 values of 4 bytes each give 16, which matches the four writes in
            // WriteNoHeader.
            get { return 16; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            context.Write(xLeft);
            context.Write(yTop);
            context.Write(xRight);
            context.Write(yBottom);
        }
    }
}
