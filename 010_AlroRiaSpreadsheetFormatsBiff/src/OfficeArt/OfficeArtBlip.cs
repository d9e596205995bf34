/*
 * Base class for BLIP records that carry an embedded image's raw file bytes along with an MD4
 * digest of those bytes. A record built from bytes computes the digest at once. A record read from
 * a stream takes its format code from the header's instance field, then reads the first 16-byte
 * UID, an optional second UID, and the subclass bytes through ReadRest; everything left up to
 * rhrecLen is file data. Subclasses decide through Format and HasTwoIds whether a second UID is
 * present, and PrepareHeader copies Format back into the header when writing. Create picks a
 * subclass from a Blip's extension, and ToPicture wraps the bytes back into a stretched picture
 * fill.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	[System.Diagnostics.Contracts.ContractClass(typeof(OfficeArtBlip.OfficeArtBlipContract))]
	internal abstract class OfficeArtBlip : OfficeArtBStoreContainerFileBlock
	{
		protected enum UidCount { One, Two }
		protected abstract UidCount HasTwoIds();

		/// <summary>
		/// First UID: the MD4 digest of the file data, which GetDigest returns.
		/// </summary>
		private MD4Digest rgbUid1;
		/// <summary>
		/// Second 16-byte UID, read only when HasTwoIds reports Two.
		/// </summary>
		private Byte[] rgbUid2;
		/// <summary>
		/// Raw image file bytes; everything after the UIDs and subclass bytes.
		/// </summary>
		private Byte[] BLIPFileData;

		protected abstract string Extension { get; }
		protected abstract ushort Format { get; set; }
		protected abstract int RestByteLength { get; }
		internal abstract MSOBLIPTYPE Type { get; }

		public override Picture ToPicture()
		{
			Picture p = new Picture();
			p.BlipFillProperties = new BlipFillProperties();
			// The extension gets a leading dot here, so "png" becomes ".png".
			p.BlipFillProperties.Blip = new Blip(BLIPFileData, "." + Extension);
			p.BlipFillProperties.FillModeProperties = new StretchModeProperties();
			return p;
		}

		protected OfficeArtBlip(Byte[] data)
		{
			this.BLIPFileData = data;
			this.rgbUid1 = MD4Digest.Compute(data);
		}

		protected OfficeArtBlip()
		{ }

		protected sealed override int ByteLength
		{
			get
			{
				// Example: one UID, a standard blip (RestByteLength 1) and a 1000-byte file give
				// 16 + 1 + 1000 = 1017.
				Int32 length = 16;
				if (HasTwoIds() == UidCount.Two) length += 16;
				length += RestByteLength;
				length += BLIPFileData.Length;
				return length;
			}
		}

		protected sealed override byte Version { get { return 0x0; } }

		protected abstract void WriteRest(BinaryWriter writer);
		
		protected sealed override void WriteNoHeader(OfficeArtWriteContext context)
		{
			UidCount uidCount = HasTwoIds();
			Int32 length = (Int32)this.rhrecLen - 16;
			rgbUid1.Write(context.Writer);
			if (rgbUid2 != null)
			{
				context.Write(rgbUid2);
			}
			WriteRest(context.Writer);
			context.Write(BLIPFileData);
		}

		protected abstract Int32 ReadRest(BinaryReader reader);
		
		protected sealed override void ReadNoHeader(OfficeArtReadContext context)
		{
			Int64 startpos = context.BaseStream.Position;
			System.Diagnostics.Contracts.Contract.Assert(rhrecVer == 0);

			// Format must be set before HasTwoIds runs, because subclasses derive the UID count
			// from their format code.
			Format = rhrecInstance;

			UidCount uidCount = HasTwoIds();
			// The remaining byte count starts as the record length minus the first UID.
			Int32 length = (Int32)this.rhrecLen - 16;

			rgbUid1 = new MD4Digest(context.Reader);
			if (uidCount == UidCount.Two)
			{
				rgbUid2 = context.ReadBytes(16);
				length -= 16;
			}

			Int32 restLength = ReadRest(context.Reader);
			System.Diagnostics.Contracts.Contract.Assert(restLength == this.RestByteLength);
			length -= restLength;

			// Example: rhrecLen 1017 with one UID and 1 rest byte leaves 1017 - 16 - 1 = 1000
			// bytes of file data.
			System.Diagnostics.Contracts.Contract.Assert(length > 0);
			BLIPFileData = context.ReadBytes(length);
			System.Diagnostics.Contracts.Contract.Assert(BLIPFileData.Length == length);

			System.Diagnostics.Contracts.Contract.Assert((context.BaseStream.Position - startpos) == rhrecLen);
		}

		protected sealed override void PrepareHeader(ref OfficeArtRecordHeader rh)
		{
			rh.recInstance = Format;
		}

		public static OfficeArtBlip Create(Blip blip)
		{
			byte[] data = blip.Bytes;
			// Dots are removed and the text is lowercased, so ".PNG" matches "png"; an unlisted
			// extension throws NotSupportedException.
			switch (blip.Extension.Replace(".", "").ToLower())
			{
				case "png":
					return new OfficeArtBlipPNG(data);
				case "jpeg":
					// New JPEG records always use the single-UID RGB1 code.
					return new OfficeArtBlipJPEG(data, OfficeArtBlipJPEG.JpegFormat.RGB1);
				case "dib":
					return new OfficeArtBlipDIB(data);
				case "pict":
					return new OfficeArtBlipPICT(data);
				case "emf":
					return new OfficeArtBlipEMF(data);
				case "wmf":
					return new OfficeArtBlipWMF(data);
				case "tiff":
					return new OfficeArtBlipTIFF(data);
				default:
					throw new NotSupportedException();
			}
		}

		public MD4Digest GetDigest()
		{
			return this.rgbUid1;
		}

		
		/// <summary>
		/// Contract class paired with the ContractClass attribute above; its members only throw.
		/// </summary>
		[System.Diagnostics.Contracts.ContractClassFor(typeof(OfficeArtBlip))]
		private abstract class OfficeArtBlipContract : OfficeArtBlip
		{
			protected override String Extension
			{
				get { throw new NotSupportedException(); }
			}

			internal override MSOBLIPTYPE Type
			{
				get { throw new NotSupportedException(); }
			}
		}
	}
}
