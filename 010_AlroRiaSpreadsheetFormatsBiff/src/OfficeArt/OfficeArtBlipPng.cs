/*
 * PNG variant of the standard BLIP, whose instance code 0x6E0 or 0x6E1 selects one or two UIDs;
 * HasTwoIds throws NotSupportedException for any other code.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	internal class OfficeArtBlipPNG : OfficeArtStandardBlip
	{
		public OfficeArtBlipPNG(Byte[] data)
			: base(data)
		{
			// New records default to the single-UID code.
			NativeFormat = PngFormat.One;
		}

		public OfficeArtBlipPNG()
		{ }

		public override RecType RecordType { get { return RecType.OfficeArtBlipPNG; } }
		protected override string Extension { get { return "png"; } }

		/// <summary>
		/// Two follows One and so equals 0x6E1.
		/// </summary>
		internal enum PngFormat : ushort { One = 0x6E0, Two }

		protected override UInt16 Format
		{
			get { return (UInt16)this.NativeFormat; }
			set { NativeFormat = (PngFormat)value; }
		}

		protected PngFormat NativeFormat { get { return _nativeFormat; } set { _nativeFormat = value; } }
		PngFormat _nativeFormat;

		protected override UidCount HasTwoIds()
		{
			switch (NativeFormat)
			{
				case PngFormat.One: return UidCount.One;
				case PngFormat.Two: return UidCount.Two;
				default: throw new NotSupportedException();
			}
		}

		internal override MSOBLIPTYPE Type
		{
			get { return MSOBLIPTYPE.msoblipPNG; }
		}
	}
}
