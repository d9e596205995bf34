/*
 * EMF variant of the metafile BLIP, whose instance code 0x3D4 means one UID and 0x3D5 means two;
 * HasTwoIds throws NotSupportedException for any other code.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// EMF BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal class OfficeArtBlipEMF : OfficeArtHeaderedBlip
	{
		public OfficeArtBlipEMF(Byte[] data)
			: base(data)
		{
			// New records default to the single-UID code.
			NativeFormat = EmfFormat.One;
		}

		public OfficeArtBlipEMF()
		{ }

		public override RecType RecordType { get { return RecType.OfficeArtBlipEMF; } }
		protected override string Extension { get { return "emf"; } }

		/// <summary>
		/// This enum has no ushort base, so Format casts to and from UInt16.
		/// </summary>
		enum EmfFormat { One = 0x3D4, Two = 0x3D5 }

		protected override UInt16 Format
		{
			get { return (UInt16)NativeFormat; }
			set { NativeFormat = (EmfFormat)value; }
		}

		EmfFormat _nativeFormat;
		EmfFormat NativeFormat { get { return _nativeFormat; } set { _nativeFormat = value; } }

		protected override UidCount HasTwoIds()
		{
			switch (NativeFormat)
			{
				case EmfFormat.One: return UidCount.One;
				case EmfFormat.Two: return UidCount.Two;
				default: throw new NotSupportedException();
			}
		}


		internal override MSOBLIPTYPE Type
		{
			get { return MSOBLIPTYPE.msoblipEMF; }
		}
	}
}
