/*
 * Describes a TIFF picture record whose two-byte format value chooses between two layouts, one
 * with a single unique id and one with two. Format converts between the raw number and the
 * TiffFormat enum, and HasTwoIds turns the enum into a UidCount for the base class.
 */
using System;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtBlipTIFF : OfficeArtStandardBlip
    {
        internal enum TiffFormat : ushort
        {
            One = 0x06E4,
            Two = 0x06E5,
        }
        /// <summary>
        /// The data argument is passed to the base class; the format is set to the one-id layout.
        /// </summary>
        public OfficeArtBlipTIFF(byte[] data)
            : base(data)
        {
            NativeFormat = TiffFormat.One;
        }

        /// <summary>
        /// NativeFormat stays at the enum's default of 0, which matches neither member, so
        /// HasTwoIds throws until Format is assigned.
        /// </summary>
        public OfficeArtBlipTIFF()
        { }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtBlipTIFF; }
        }

        protected override string Extension
        {
            get { return "tiff"; }
        }

        protected override ushort Format
        { get { return (ushort)NativeFormat; } set { NativeFormat = (TiffFormat)value; } }

        TiffFormat _nativeFormat;

        protected TiffFormat NativeFormat
        {
            get { return _nativeFormat; }
            set { _nativeFormat = value; }
        }

        protected override UidCount HasTwoIds()
        {
            switch (NativeFormat)
            {
                case TiffFormat.One:
                    return UidCount.One;
                case TiffFormat.Two:
                    return UidCount.Two;
                // Any other format value ends here, including one set through Format from a raw
                // number.
                default:
                    throw new NotSupportedException();
            }
        }

        internal override MSOBLIPTYPE Type
        {
            get { return MSOBLIPTYPE.msoblipTIFF; }
        }
    }
}
