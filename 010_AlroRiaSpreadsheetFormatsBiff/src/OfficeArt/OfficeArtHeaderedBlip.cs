/*
 * Base for metafile BLIPs, whose bytes after the UIDs begin with an OfficeArtMetafileHeader that
 * is followed by the file data.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// Abstract metafile BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal abstract class OfficeArtHeaderedBlip : OfficeArtBlip
	{
		/// <summary>
		/// Set by ReadRest; WriteRest and RestByteLength both rely on it.
		/// </summary>
		OfficeArtMetafileHeader metafileHeader;

		protected OfficeArtHeaderedBlip(Byte[] data)
			: base(data)
		{ }

		protected OfficeArtHeaderedBlip()
		{ }

		protected sealed override int ReadRest(BinaryReader reader)
		{
			this.metafileHeader = new OfficeArtMetafileHeader();
			this.metafileHeader.Read(reader);
			// Returns the header's fixed size, which the base asserts equals RestByteLength.
			return OfficeArtMetafileHeader.Size;
		}

		protected override void WriteRest(BinaryWriter writer)
		{
			this.metafileHeader.Write(writer);
		}

		protected sealed override int RestByteLength
		{
			get { return metafileHeader.ByteLength; }
		}
	}
}
