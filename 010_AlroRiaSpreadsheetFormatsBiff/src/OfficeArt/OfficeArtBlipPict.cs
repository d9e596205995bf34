/*
 * PICT variant of the metafile BLIP, whose instance code 0x542 means one UID and 0x543 means two;
 * HasTwoIds throws NotSupportedException for any other code.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// PICT BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal class OfficeArtBlipPICT : OfficeArtHeaderedBlip
	{
		public OfficeArtBlipPICT(Byte[] data)
			: base(data)
		{
			// New records default to the single-UID code.
			NativeFormat = PictFormat.One;
		}

		public OfficeArtBlipPICT()
		{ }

		public override RecType RecordType { get { return RecType.OfficeArtBlipPICT; } }
		protected override string Extension { get { return "pict"; } }

		/// <summary>
		/// Two follows One and so equals 0x543.
		/// </summary>
		enum PictFormat { One = 0x542, Two }

		protected override UInt16 Format
		{
			get { return (UInt16)NativeFormat; }
			set { NativeFormat = (PictFormat)value; }
		}

		PictFormat _nativeFormat;
		PictFormat NativeFormat { get { return _nativeFormat; } set { _nativeFormat = value; } }

		protected override UidCount HasTwoIds()
		{
			switch (NativeFormat)
			{
				case PictFormat.One: return UidCount.One;
				case PictFormat.Two: return UidCount.Two;
				default: throw new NotSupportedException();
			}
		}

		internal override MSOBLIPTYPE Type
		{
			get { return MSOBLIPTYPE.msoblipPICT; }
		}
	}
}
