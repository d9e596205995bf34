/*
 * Base type for BIFF records: a subclass supplies the type code and parses or emits the content,
 * while this class handles the 16-bit length field on both sides. Reading takes the length, lets
 * the subclass consume exactly that many bytes, then records itself as the context's previous
 * record. Writing emits the type, a placeholder length, the content, then seeks back to patch in
 * the real length. Records form a singly linked chain through Next.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	[ContractClass(typeof(BiffRecordContracts))]
	public abstract class BiffRecord
	{
		public static bool ShowOffset;
		protected int _length;
		private BiffRecord _next;
		public string FormattedOutput
		{
			get
			{
				return ObjectFormatter.ToString(this, new List<string>
				{
					"__offset"
				});
			}
		}
		internal int Length
		{
			get
			{
				return this._length;
			}
		}
		public BiffRecord Next
		{
			get
			{
				return this._next;
			}
			set
			{
				// Blocks a record from linking to itself, which would make the following-record
				// loops below never end; longer cycles are not checked.
				Contract.Assert(value != this);
				this._next = value;
			}
		}
		internal abstract BiffRecordType RecordType
		{
			get;
		}
		internal IEnumerable<ContinueRecord> GetFollowingContinueRecords()
		{
			// Stops at the first record that is not a ContinueRecord, so only the unbroken run
			// directly after this record is yielded.
			for (ContinueRecord record = this.Next as ContinueRecord; record != null; record = record.Next as ContinueRecord)
			{
				yield return record;
			}
		}
		internal IEnumerable<T> GetFollowingRecords<T>() where T : BiffRecord
		{
			for (T record = this.Next as T; record != null; record = record.Next as T)
			{
				yield return record;
			}
		}
		public override string ToString()
		{
			return base.ToString();
		}
		public virtual void ReadWithContinue()
		{
		}
		internal void Read(BiffReaderContext context)
		{
			// Only the length is read here, so the stream must already be past the record's type
			// code.
			this._length = (int)context.ReadUInt16();
			long position = context.BaseStream.Position;
			this.ReadContent(context, this._length);
			context.PreviousRecord = this;
			long endPosition = context.BaseStream.Position;
			// The subclass must consume exactly the declared length; reading more or less breaks
			// this check.
			Contract.Assert(endPosition - position == (long)this._length);
		}
		protected abstract void ReadContent(BiffReaderContext context, int length);
		private byte[] GetReadBytes(BinaryReader reader)
		{
			long position = reader.BaseStream.Position;
			byte[] array = new byte[this._length];
			reader.Read(array, 0, array.Length);
			// Restores the position so the peek leaves the reader where it was.
			reader.BaseStream.Position = position;
			return array;
		}
		private byte[] GetWrittenBytes()
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(memoryStream);
			this.Write(new BiffWriterWorkbookContext(null, writer));
			writer.Flush();
			// Rewinds to parse the record just written, checking its type and then returning only
			// the content bytes after the length.
			memoryStream.Position = 0L;
			BinaryReader binaryReader = new BinaryReader(memoryStream);
			BiffRecordType biffRecordType = (BiffRecordType)binaryReader.ReadUInt16();
			Contract.Assert(biffRecordType == this.RecordType);
			int length = (int)binaryReader.ReadUInt16();
			byte[] array = new byte[length];
			binaryReader.Read(array, 0, array.Length);
			return array;
		}
		internal void Write(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;
			writer.Write((ushort)this.RecordType);
			long position = writer.BaseStream.Position;
			// Placeholder overwritten once the content size is known.
			writer.Write((ushort)65535);
			this.WriteContent(context);
			long endPosition = writer.BaseStream.Position;
			// Subtracts the length field itself: length written at 2, content of 10 bytes ends at
			// 14, giving 14 - 2 - 2 = 10.
			ushort value = (ushort)(endPosition - position - 2L);
			writer.BaseStream.Position = position;
			writer.Write(value);
			writer.BaseStream.Position = endPosition;
		}
		internal abstract void WriteContent(BiffWriterWorkbookContext context);
	}
}
