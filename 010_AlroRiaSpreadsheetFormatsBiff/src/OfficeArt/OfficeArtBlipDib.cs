/*
 * DIB variant of the standard BLIP, whose instance code 0x7A8 or 0x7A9 selects one or two UIDs
 * before the tag byte and image data.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// DIB BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal class OfficeArtBlipDIB : OfficeArtStandardBlip
	{
		public OfficeArtBlipDIB(Byte[] data)
			: base(data)
		{
			// New records default to the single-UID code.
			this.NativeFormat = DibType.OneUid;
		}

		public OfficeArtBlipDIB()
		{ }

		public override RecType RecordType { get { return RecType.OfficeArtBlipDIB; } }
		protected override string Extension { get { return "dib"; } }

		/// <summary>
		/// TwoUids follows OneUid and so equals 0x7A9.
		/// </summary>
		enum DibType : ushort { OneUid = 0x7A8, TwoUids }
		protected override UidCount HasTwoIds()
		{
			switch (NativeFormat)
			{
				case DibType.OneUid: return UidCount.One;
				case DibType.TwoUids: return UidCount.Two;
				// Any other code taken from a header ends up here when the UID count is asked for.
				default: throw new NotSupportedException();
			}
		}

		DibType _nativeFormat;
		DibType NativeFormat { get { return _nativeFormat; } set { _nativeFormat = value; } }
		protected override ushort Format
		{
			get { return (UInt16)this.NativeFormat; }
			set { NativeFormat = (DibType)value; }
		}

		internal override MSOBLIPTYPE Type
		{
			get { return MSOBLIPTYPE.msoblipDIB; }
		}
	}
}
