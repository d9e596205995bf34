/*
 * Reads an FrtHeader, asserts that its type is ContinueFrt11, and keeps the rest of the content as
 * bytes that are written back after the header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ContinueFrt11Record : BiffRecord
	{
		FrtHeader frtHeader;
		byte[] rgb;
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.frtHeader = default(FrtHeader);
			frtHeader.Read(context.Reader);
			Contract.Assert(frtHeader._rt == (int)FrtRecordType.ContinueFrt11);
			// The payload size is the record length minus the header's fixed size.
			rgb = context.ReadBytes(length - FrtHeader.ByteLength);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ContinueFrt11; }
		}

		public IEnumerable<byte> Buffer
		{
			get { return rgb; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			this.frtHeader.Write(context);
			context.Write(rgb);
		}
	}
}
