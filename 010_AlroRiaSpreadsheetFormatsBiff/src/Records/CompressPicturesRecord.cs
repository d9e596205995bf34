/*
 * Stores an FrtHeader followed by a 32-bit compression flag, read and written in that order; both
 * directions assert that the header's type is CompressPictures.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CompressPicturesRecord : BiffRecord
	{
		FrtHeader frtHeader;
		uint fAutoCompressPictures;
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			frtHeader.Read(context.Reader);
			Contract.Assert(frtHeader._rt == (int)FrtRecordType.CompressPictures);
			fAutoCompressPictures = context.ReadUInt32();
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CompressPictures; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			frtHeader.Write(context);
			// A record that was never read keeps a default header, which this check then tests.
			Contract.Assert(frtHeader._rt == (int)FrtRecordType.CompressPictures);
			context.Writer.Write(fAutoCompressPictures);
		}
	}
}
