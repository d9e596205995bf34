/*
 * Reads and writes a worksheet DXF record: an FrtHeader, then a 16-bit option word whose 0x2 bit
 * sets fNewBorder, then a property list. Other option bits are dropped and rewritten as zero.
 * Apply throws NotImplementedException.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class DXFRecord : WorksheetLevelRecord
	{
		private FrtHeader frtHeader;
		private XFProps XFProps;
		private bool fNewBorder;
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.frtHeader.Read(context.Reader);
			var grbit = context.ReadUInt16();
			this.fNewBorder = (grbit & 0x2) != 0x0;
			this.XFProps.Read(context.Reader);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.DXF; }
		}


		internal override void Apply(BiffReaderWorksheetContext context)
		{
			throw new NotImplementedException();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			frtHeader.Write(context);
			var grbit = fNewBorder ? (ushort) 0x2 : (ushort) 0x0;
			context.WriteUInt16(grbit );
			XFProps.Write(context.Writer);
		}
	}	
}
