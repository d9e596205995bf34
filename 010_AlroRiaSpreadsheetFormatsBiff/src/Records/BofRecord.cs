/*
 * Reads and writes a BOF record, which opens a substream of the given group type, and links each
 * worksheet BOF to its BoundSheetRecord. When writing, a worksheet BOF goes back and stores its
 * own stream offset in the slot its BoundSheetRecord noted, so that BoundSheetRecord must be
 * written first. When reading, each worksheet BOF takes the next queued BoundSheetRecord, so the
 * two are paired by order.
 */
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class BofRecord : BiffRecord
	{
		public enum BofRecordType
		{
			Chart = 0x20,
			Excel4Macro = 0x40,
			VBModule = 0x06,
			Workbook = 0x05,
			Worksheet = 0x10,
			Workspace = 0x0100
		}

		private BofRecordType _type;
		private ushort reserved2;
		private BoundSheetRecord _sheet;


		/// <summary>
		/// New records write these defaults; ReadContent replaces every one of them, so a record
		/// that was read writes back the values it read.
		/// </summary>
		private ushort _data1 = 0x600;
		private ushort rupBuild = 0x31AA;
		private ushort rupYear = 0x7CD;
		private ushort flags1 = 0x80c9;
		private byte verLowestBiff = 6;
		private byte verLastXLSaved = 6;
		private ushort flags2 = 1;

		public BofRecord()
		{
		}

		public BofRecord(BofRecordType type)
		{
			_type = type;
		}

		public BofRecord(BoundSheetRecord boundSheet)
			: this(BofRecordType.Worksheet)
		{
			_sheet = boundSheet;
		}

		public BofRecordType GroupType
		{
			get
			{
				return _type;
			}
		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.BOF;
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			System.Diagnostics.Contracts.Contract.Assert(GroupType != BofRecordType.Worksheet || _sheet != null);

			if (_sheet != null)
			{
			    if (context.SheetToPosition.Count > 0)
			    {
			    	// Subtracting 4 steps back over the record's 4-byte type and length header,
			    	// which gives the offset where this BOF starts.
			    	int position = (int)context.Position - 4;
			    	using (context.CreateMovedContext(context.SheetToPosition[_sheet]))
			    	{
			    		context.Write(position);
			    	}
			    }
			}

			// Content is 16 bytes (five words, two bytes, one word), written in the same order
			// ReadContent reads it.
			context.Writer.Write(_data1);
			context.Writer.Write((ushort)_type);
			context.Writer.Write(rupBuild);
			context.Writer.Write(rupYear);
			context.Writer.Write(flags1);
			context.Writer.Write(flags2);
			context.Writer.Write(verLowestBiff);
			context.Writer.Write(verLastXLSaved);
			context.Writer.Write(reserved2);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_length = length;

			_data1 = context.ReadUInt16();
			_type = (BofRecordType)context.ReadUInt16();

			// Only worksheet BOFs take an entry from the queue, so the Nth worksheet BOF gets the
			// Nth BoundSheetRecord that was read.
			if (_type == BofRecordType.Worksheet)
				_sheet = context.Boundsheets.Dequeue();

			rupBuild = context.ReadUInt16();
			rupYear = context.ReadUInt16();
			flags1 = context.ReadUInt16();
			flags2 = context.ReadUInt16();

			verLowestBiff = context.ReadByte();
			verLastXLSaved = context.ReadByte();
			reserved2 = context.ReadUInt16();
		}
	}
}
