/*
 * Reads a cell rectangle, a class id and a HyperlinkObject, writes them back in the same order,
 * and on Apply gives every cell in the rectangle the link.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The hyperlink of cells [MS-XLS 2.4.140]: their rectangle, the class id of the standard
	/// link, then the link.
	/// </summary>
	internal class HLinkRecord : WorksheetLevelRecord
	{
		private static readonly Guid StdLinkClsid = new Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B");

		private Ref8U _ref;
		/// <summary>
		/// A new record gets the standard link class id; a read one keeps its own, so it writes
		/// back unchanged.
		/// </summary>
		private Guid _clsid = StdLinkClsid;
		private HyperlinkObject _hyperlink = new HyperlinkObject();

		public HLinkRecord()
		{
		}

		public HLinkRecord(Cell cell)
		{
			_ref = (Ref8U)new RangeAddress(cell.Address, cell.Address);
			_hyperlink = new HyperlinkObject(cell.Hyperlink);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HLink; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_ref.Read(context.Reader);
			// Guid's byte constructor and ToByteArray use the same byte order, so the 16 bytes
			// round-trip.
			_clsid = new Guid(context.ReadBytes(16));
			_hyperlink.Read(context.Reader);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			_ref.Write(context.Writer);
			context.Write(_clsid.ToByteArray());
			_hyperlink.Write(context.Writer);
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			// Each cell gets its own hyperlink from GetHyperlink; a rectangle of 2 rows by 3
			// columns sets 6 cells.
			var address = (RangeAddress)_ref;
			for (int row = address.TopLeft.Row; row <= address.BottomRight.Row; row++)
				for (int column = address.TopLeft.Column; column <= address.BottomRight.Column; column++)
				{
					Cell cell = context.Worksheet[row, column];
					cell.Hyperlink = _hyperlink.GetHyperlink(cell);
				}
		}
	}
}
