/*
 * JPEG variant of the standard BLIP, where the instance code encodes both the colour model (RGB or
 * CMYK) and whether one or two UIDs are stored.
 */
using System;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// JPEG BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal class OfficeArtBlipJPEG : OfficeArtStandardBlip
	{
		public OfficeArtBlipJPEG(Byte[] data, JpegFormat format)
			: base(data)
		{
			// The base constructor has already computed the MD4 digest of data.
			Contract.Assert(this.GetDigest() != null);
			NativeFormat = format;
		}

		public OfficeArtBlipJPEG()
		{ }

		public override RecType RecordType { get { return RecType.OfficeArtBlipJPEG; } }
		protected override string Extension { get { return "jpeg"; } }

		/// <summary>
		/// RGB2 is 0x46B and CMYK2 is 0x6E3, each one more than its single-UID partner.
		/// </summary>
		public enum JpegFormat : ushort { RGB1 = 0x46A, RGB2, CMYK1 = 0x6E2, CMYK2 }

		protected override UInt16 Format
		{
			get { return (UInt16)this.NativeFormat; }
			set { NativeFormat = (JpegFormat)value; }
		}

		public JpegFormat NativeFormat
		{
			get { return _nativeFormat; }
			set { _nativeFormat = value; }
		}

		JpegFormat _nativeFormat;

		/// <summary>
		/// Two-UID codes are RGB2 and CMYK2; any code outside the four listed throws
		/// NotSupportedException.
		/// </summary>
		protected override UidCount HasTwoIds()
		{
			switch (this.NativeFormat)
			{
				case JpegFormat.RGB2:
				case JpegFormat.CMYK2:
					return UidCount.Two;

				case JpegFormat.RGB1:
				case JpegFormat.CMYK1:
					return UidCount.One;

				default:
					throw new System.NotSupportedException();
			}
		}

		internal override MSOBLIPTYPE Type
		{
			get { return MSOBLIPTYPE.msoblipJPEG; }
		}
	}
}
