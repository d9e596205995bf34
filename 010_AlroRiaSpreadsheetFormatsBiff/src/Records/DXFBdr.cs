/*
 * Packs and unpacks an eight-byte border block. First comes a byte of left and right line styles,
 * then a byte of top and bottom styles. Next is a 16-bit word of left and right colors plus two
 * diagonal flags, and last a 32-bit word of top, bottom and diagonal colors plus the diagonal
 * style. Fields are set only by Read, which asserts that each re-packed part equals what was read.
 * Write emits the four parts in the same order.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    // Byte5 dgLeft dgRight, Byte6 dgTop dgBottom, UShort7 flags, Line3 flags4
    internal struct DXFBdr
    {
        private BorderStyle _dgBottom;

        private BorderStyle _dgDiag;

        private BorderStyle _dgLeft;

        private BorderStyle _dgRight;

        private BorderStyle _dgTop;

        private IcvXF _icvBottom;

        private IcvXF _icvDiag;

        private IcvXF _icvLeft;

        private IcvXF _icvRight;

        private IcvXF _icvTop;

        private bool _bitDiagDown;

        private bool _bitDiagUp;

        /// <summary>
        /// Bits 0-6 hold the top color, 7-13 bottom, 14-20 diagonal and 21-24 the diagonal style.
        /// Bits 25-31 are never set, so Read's assert expects them to be zero. Only color values
        /// 0-127 and style values 0-15 stay inside their fields. For example, top 8 and bottom 9
        /// give 8 | 9&lt;&lt;7 = 0x488.
        /// </summary>
        public uint Line3
        {
            get
            {
                return (((uint)(byte)IcvTop) |
                    (((uint)(byte)IcvBottom) << 7) |
                    (((uint)(byte)IcvDiag) << 14) |
                    (((uint)(byte)DgDiag) << 21));
            }
        }

        /// <summary>
        /// Bits 0-6 hold the left color, 7-13 the right color, bit 14 diagonal-down and bit 15
        /// diagonal-up. For example, left 8 and right 9 with only diagonal-up set give 0x8488.
        /// </summary>
        public ushort UShort7
        {
            get
            {
                ushort first = (ushort)(((byte)IcvLeft) | (((byte)IcvRight) << 7));
                if (BitDiagDown) first |= 1 << 14;
                if (BitDiagUp) first |= 1 << 15;
                return first;
            }
        }

        /// <summary>
        /// The low nibble is the top style and the high nibble the bottom style. For example, top 1
        /// and bottom 2 give 0x21.
        /// </summary>
        public byte Byte6
        {
            get
            {
                return (byte)(((byte)DgTop) | (((byte)DgBottom) << 4));
            }
        }

        /// <summary>
        /// The same nibble layout as Byte6, with left in the low nibble and right in the high
        /// nibble.
        /// </summary>
        public byte Byte5
        {
            get
            {
                return (byte)(((byte)DgLeft) | (((byte)DgRight) << 4));
            }
        }

        public BorderStyle DgBottom
        {
            get { return _dgBottom; }
        }

        public BorderStyle DgDiag
        {
            get { return _dgDiag; }
        }

        public BorderStyle DgLeft
        {
            get { return _dgLeft; }
        }

        public BorderStyle DgRight
        {
            get { return _dgRight; }
        }

        public BorderStyle DgTop
        {
            get { return _dgTop; }
        }

        public IcvXF IcvBottom
        {
            get { return _icvBottom; }
        }

        public IcvXF IcvDiag
        {
            get { return _icvDiag; }
        }

        public IcvXF IcvLeft
        {
            get { return _icvLeft; }
        }

        public IcvXF IcvRight
        {
            get { return _icvRight; }
        }

        public IcvXF IcvTop
        {
            get { return _icvTop; }
        }

        public bool BitDiagDown
        {
            get { return _bitDiagDown; }
        }

        public bool BitDiagUp
        {
            get { return _bitDiagUp; }
        }

        public void Read(BinaryReader reader)
        {
            byte first = reader.ReadByte();
            _dgLeft = (BorderStyle)(first & 0xF);
            _dgRight = (BorderStyle)((first >> 4) & 0xF);
            System.Diagnostics.Contracts.Contract.Assert(Byte5 == first);
            byte second = reader.ReadByte();
            _dgTop = (BorderStyle)(second & 0xF);
            _dgBottom = (BorderStyle)((second >> 4) & 0xF);
            System.Diagnostics.Contracts.Contract.Assert(Byte6 == second);
            ushort third = reader.ReadUInt16();
            // Each 0x7F mask takes seven bits, matching the shifts used by UShort7.
            _icvLeft = (IcvXF)(third & 0x7F);
            _icvRight = (IcvXF)((third >> 7) & 0x7F);
            _bitDiagDown = ((third >> 14) & 0x1) != 0;
            _bitDiagUp = ((third >> 15) & 0x1) != 0;
            System.Diagnostics.Contracts.Contract.Assert(UShort7 == third);
            uint fourth = reader.ReadUInt32();
            // These masks and shifts mirror Line3, and the diagonal style takes four bits starting
            // at bit 21.
            _icvTop = (IcvXF)(fourth & 0x7F);
            _icvBottom = (IcvXF)((fourth >> 7) & 0x7F);
            _icvDiag = (IcvXF)((fourth >> 14) & 0x7F);
            _dgDiag = (BorderStyle)((fourth >> 21) & 0xF);
            System.Diagnostics.Contracts.Contract.Assert(Line3 == fourth);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(Byte5);
            writer.Write(Byte6);
            writer.Write(UShort7);
            writer.Write(Line3);
        }
    }
}
