/*
 * Wraps a BinaryReader with the per-stream state that a BIFF record parser needs. It offers typed
 * read methods that forward to the current reader, and a peek that leaves the position unchanged.
 * It also keeps shared lists of XF and bound-sheet records, the previously read record and the
 * previous supplemental-book record. Every read goes through _reader, so replacing Reader
 * redirects all later reads and BaseStream.
 */
using System.Collections.Generic;
using System.IO;
using AlroRia.Spreadsheet.Formats.Biff.Records;
namespace AlroRia.Spreadsheet.Formats.Biff
{
	public class BiffReaderContext
	{
		private BinaryReader _reader;
		internal List<XFRecord> XFRecords { get { return _xfRecords; } }
		private readonly List<XFRecord> _xfRecords = new List<XFRecord>();
		private readonly Queue<BoundSheetRecord> _boundSheets = new Queue<BoundSheetRecord>();
		private BiffRecord _previousRecord;

		public BiffReaderContext(BinaryReader reader)
		{
			this._reader = reader;
		}

		public Stream BaseStream { get { return this._reader.BaseStream; } }

		public BinaryReader Reader
		{
			get { return this._reader; }
			set { this._reader = value; }
		}

		internal Queue<BoundSheetRecord> Boundsheets { get { return this._boundSheets; } }

		public BiffRecord PreviousRecord
		{
			get { return this._previousRecord; }
			set { this._previousRecord = value; }
		}

		internal SupBookRecord PreviousSupBook { get; set; }

		public ushort ReadUInt16()
		{
			return this._reader.ReadUInt16();
		}

		public int ReadInt32()
		{
			return this._reader.ReadInt32();
		}

		public sbyte ReadSByte()
		{
			return this._reader.ReadSByte();
		}

		public byte ReadByte()
		{
			return this._reader.ReadByte();
		}

		public uint ReadUInt32()
		{
			return this._reader.ReadUInt32();
		}

		public double ReadDouble()
		{
			return this._reader.ReadDouble();
		}

		public short ReadInt16()
		{
			return this._reader.ReadInt16();
		}

		public byte[] ReadBytes(int i)
		{
			return this._reader.ReadBytes(i);
		}

		/// <summary>
		/// Reads two bytes and then seeks back to the saved position, so the stream must support
		/// seeking; at position 100 it reads bytes 100 and 101 and returns to 100.
		/// </summary>
		public ushort PeekUInt16()
		{
			var pos = this._reader.BaseStream.Position;
			var value = this.ReadUInt16();
			this._reader.BaseStream.Position = pos;
			return value;
		}

		internal FtType PeekFtType() { return (FtType)this.PeekUInt16(); }
	}
}
