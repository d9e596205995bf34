/*
 * Reads a BIFF record stream into a linked list of records. Each record is created from its type
 * code and reads its own body. All records are then kept in memory and handed out one at a time
 * through a cursor.
 */
using System.Collections.Generic;
using AlroRia.Spreadsheet.Formats.Biff.Records;
namespace AlroRia.Spreadsheet.Formats.Biff
{
	internal sealed class BiffRecordReader
	{
		private readonly long _length;
		private readonly BiffReaderContext _context;
		private List<BiffRecord> _allRecords;
		private int _index = -1;
		public BiffRecordReader(BiffReaderContext context)
		{
			this._context = context;
			this._length = context.BaseStream.Length;
		}

		private BiffRecord readRawRecord()
		{
			// The end of the stream, or a failure while reading the type code, ends the record
			// sequence with null.
			if (this._length == this._context.BaseStream.Position)
				return null;
			BiffRecordType recordType;
			try
			{
				recordType = (BiffRecordType)this._context.ReadUInt16();
			}
			catch
			{
				return null;
			}
			BiffRecordFactory.Test();
			var record = BiffRecordFactory.NewRecord(recordType);
			record.Read(this._context);
			return record;
		}

		internal IEnumerable<BiffRecord> getAllRecords()
		{
			BiffRecord previous = null;
			var record = this.readRawRecord();
			while (record != null)
			{
				if (previous != null) previous.Next = record;
				yield return record;
				previous = record;
				record = this.readRawRecord();
			}
		}

		internal List<BiffRecord> getAllRecordsWithContinue()
		{
			// The whole list is built first, so every record's Next link is set before any
			// ReadWithContinue call.
			var list = new List<BiffRecord>(this.getAllRecords());
			foreach (var item in list)
			{
				item.ReadWithContinue();
			}
			return list;
		}


		public BiffRecord ReadRecord()
		{
			if (this._allRecords == null)
				this._allRecords = this.getAllRecordsWithContinue();
			++this._index;
			if (this._index < this._allRecords.Count)
				return this._allRecords[this._index];
			return null;
		}

		public IEnumerable<BiffRecord> GetRecords()
		{
			var lastRecord = this.ReadRecord();
			while (lastRecord != null)
			{
				yield return lastRecord;
				lastRecord = this.ReadRecord();
			}
			// The cursor resets only after enumeration reaches the end; stopping early leaves it
			// mid-list for the next call.
			this._index = -1;
		}
	}
}
