/*
 * Packs and unpacks an eight-byte alignment block. It is a byte holding horizontal alignment,
 * wrap, vertical alignment and a last-line flag, then a rotation byte, then a 16-bit word holding
 * indent, shrink, merge and reading order, then a 32-bit indent. Read decodes each part and
 * asserts that re-packing gives back the same bits. Write emits the same four parts in the same
 * order.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    // Byte8 alcAAlcvB, byte trot, Byte2 cIndentCDE, int iIndent 
    internal struct DXFALC
    {
        private byte cIndent, alc;

        private bool fWrap;

        // cannot use Alcv because it uses two places in C#
        private byte _alcv;

        private bool fJustLast;

        private byte trot;

        private bool fShrinkToFit, fMergeCell;

        private int iIndent;
        
        private int iReadingOrder;

        /// <summary>
        /// Bits 0-3 hold cIndent, bit 4 shrink, bit 5 merge and bits 6-7 reading order. The byte
        /// cast keeps only two bits of iReadingOrder, and bits 8-15 are never set, so Read's assert
        /// expects them to be zero. For example, cIndent 2 with merge set and reading order 1 gives
        /// 0x02|0x20|0x40 = 0x62.
        /// </summary>
        private ushort CIndentCDE
        {
            get
            {
                ushort first = 0;
                first |= cIndent;
                if (fShrinkToFit) first |= 1 << 4;
                if (fMergeCell) first |= 1 << 5;
                first |= (byte)(iReadingOrder << 6);
                return first;
            }
        }

        public void Read(BinaryReader reader)
        {
            byte first = reader.ReadByte();
            // Bits 0-2 hold alc, bit 3 wrap, bits 4-6 vertical alignment and bit 7 the last-line
            // flag. For example, 0x2A gives alc 2, wrap true, Alcv 2 and fJustLast false.
            alc = (byte)(first & 0x7);
            fWrap = ((first & 0x8) != 0);
            Alcv = (byte)((first >> 4) & 0x7);
            fJustLast = (first & 0x80) != 0;
            System.Diagnostics.Contracts.Contract.Assert(AlcAAlcvB == first);
            trot = reader.ReadByte();
            ushort second = reader.ReadUInt16();
            cIndent = (byte)(second & 0xF);
            System.Diagnostics.Contracts.Contract.Assert(cIndent < 15);
            fShrinkToFit = ((second & (1 << 4)) != 0);
            fMergeCell = ((second & (1 << 5)) != 0);
            iReadingOrder = (byte)((second >> 6) & 3);
            System.Diagnostics.Contracts.Contract.Assert(CIndentCDE == second);
            // This 32-bit value is separate from the 4-bit cIndent, and Indentation returns this
            // one.
            iIndent = reader.ReadInt32();
        }

        public byte AlcAAlcvB
        {
            get
            {
                byte first = 0;
                first |= alc;
                if (fWrap) first |= 1 << 3;
                // Alcv is not masked here, so only values 0-7 stay clear of the fJustLast bit.
                first |= (byte)(Alcv << 4);
                if (fJustLast) first |= 1 << 7;
                return first;
            }
        }

        public byte Alcv
        {
            get
            {
                return _alcv;
            }
            set
            {
                _alcv = value;
            }
        }

        public byte Alch
        {
            get { return alc; }
        }

        public bool WrapText
        {
            get { return fWrap; }
        }

        /// <summary>
        /// Returns the raw rotation byte widened to int, so the range is 0-255.
        /// </summary>
        public int TextRotation
        {
            get { return trot; }
        }

        public bool JustLast
        {
            get { return fJustLast; }
        }

        public int Indentation
        {
            get { return iIndent; }
        }
        public bool ShrinkToFit
        {
            get { return fShrinkToFit; }
        }

        public bool MergeCell
        {
            get { return fMergeCell; }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(AlcAAlcvB);
            writer.Write(trot);
            writer.Write(CIndentCDE);
            writer.Write(iIndent);
        }
    }
}
