/*
 * Packs an RGB colour and a flag byte into one 32-bit integer and unpacks it again, with red in
 * the low byte, then green, then blue, and the flags in the top byte. SchemeColor and SysColor put
 * an index in the red byte and set the flag that says what the index refers to.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System;
    using System.Diagnostics.Contracts;

    internal struct OfficeArtCOLORREF
    {
        private readonly byte _blue;
        private readonly ColorFlags _flags;
        private readonly byte _green;
        private readonly byte _red;

        public OfficeArtCOLORREF(int value)
        {
            // Unpacks byte by byte from the low end; for example, 0x08030201 gives red 1, green 2,
            // blue 3 and flags fSchemeIndex (8).
            this._red = (byte)(value & 255);
            this._green = (byte)((value >> 8) & 255);
            this._blue = (byte)((value >> 16) & 255);
            this._flags = (ColorFlags)((byte)((value >> 24) & 255));
            // Checks the round trip: repacking the four parts must give back exactly the input
            // integer.
            Contract.Assert(this.ToInt() == value);
        }

        public OfficeArtCOLORREF(byte red, byte green, byte blue)
            : this(red, green, blue, ColorFlags.None)
        {
        }

        public OfficeArtCOLORREF(byte red, byte green, byte blue, ColorFlags flags)
        {
            this._red = red;
            this._green = green;
            this._blue = blue;
            this._flags = flags;
        }

        public override string ToString()
        {
            return String.Format("{0},{1},{2},{3}", this._red, this._green, this._blue, this._flags);
        }

        public int ToInt()
        {
            return (this._red | (_green << 8)) | (_blue << 16) | ((byte)_flags << 24);
        }

        /// <summary>
        /// The green and blue bytes stay zero, so only the red byte carries the scheme index.
        /// </summary>
        public static OfficeArtCOLORREF SchemeColor(byte i)
        {
            return new OfficeArtCOLORREF(i, 0, 0, ColorFlags.fSchemeIndex);
        }

        public static OfficeArtCOLORREF SysColor(byte i)
        {
            return new OfficeArtCOLORREF(i, 0, 0, ColorFlags.fSysIndex);
        }


        [Flags]
        internal enum ColorFlags : byte
        {
            None = 0,
            fPaletteIndex = 1,
            fPaletteRGB = 2,
            fSystemRGB = 4,
            fSchemeIndex = 8,
            fSysIndex = 16
        }
    }
}
