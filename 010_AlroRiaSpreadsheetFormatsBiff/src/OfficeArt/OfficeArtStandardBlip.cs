/*
 * Base for bitmap BLIPs, whose subclass section is one tag byte between the UIDs and the file
 * data.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	/// <summary>
	/// Abstract BLIP record
	/// </summary>
	/// <CommentLastReviewed>04/12/08</CommentLastReviewed>
	internal abstract class OfficeArtStandardBlip : OfficeArtBlip
	{
		/// <summary>
		/// One byte representing a tag value
		/// </summary>
		Byte tag;

		protected OfficeArtStandardBlip(Byte[] data)
			: base(data)
		{ 
			System.Diagnostics.Contracts.Contract.Assert(this.GetDigest() != null);
		}

		protected OfficeArtStandardBlip()
		{ }

		protected sealed override int ReadRest(BinaryReader reader)
		{
			// Returning 1 matches RestByteLength, which the base checks by assertion.
			tag = reader.ReadByte();
			return 1;
		}

		protected override void WriteRest(BinaryWriter writer)
		{
			writer.Write(tag);
		}

		protected sealed override int RestByteLength
		{
			get { return 1; }
		}
	}
}
