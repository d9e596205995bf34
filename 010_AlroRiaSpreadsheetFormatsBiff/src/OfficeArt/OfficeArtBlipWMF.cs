/*
 * Describes a WMF picture record built on the headered blip base and using the same scheme as the
 * TIFF blip. A two-byte format value maps to WmfFormat, and HasTwoIds reports one or two unique
 * ids from it, throwing NotSupportedException for any other value.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtBlipWMF : OfficeArtHeaderedBlip
    {
        internal enum WmfFormat : ushort
        {
            One = 0x0216,
            Two = 0x0217,
        }
        public OfficeArtBlipWMF(byte[] data) : base(data) 
        {
            NativeFormat = WmfFormat.One;
        }

        /// <summary>
        /// Leaves NativeFormat at 0, which is not a member, so Format must be set before HasTwoIds
        /// is called.
        /// </summary>
        public OfficeArtBlipWMF()
        {  }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtBlipWMF; }
        }

        protected override string Extension
        {
            get { return "wmf"; }
        }

        /// <summary>
        /// The cast to WmfFormat accepts any ushort; an unknown value only fails later, in
        /// HasTwoIds.
        /// </summary>
        protected override ushort Format
        { get { return (ushort)NativeFormat; } set { NativeFormat = (WmfFormat)value; } }

        WmfFormat _nativeFormat;

        protected WmfFormat NativeFormat
        {
            get { return _nativeFormat; }
            set { _nativeFormat = value; }
        }

        protected override UidCount HasTwoIds()
        {
            switch (NativeFormat)
            {
                case WmfFormat.One:
                    return UidCount.One;
                case WmfFormat.Two:
                    return UidCount.Two;
                default:
                    throw new NotSupportedException();
            }
        }

        internal override MSOBLIPTYPE Type
        {
            get { return MSOBLIPTYPE.msoblipWMF; }
        }
    }
}
