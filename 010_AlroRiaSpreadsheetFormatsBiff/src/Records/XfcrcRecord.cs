using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The check of the XF records [MS-XLS 2.4.354]: future record header, the number of XFs and
	/// a CRC of their bytes, which tells whether the XFExt records still match them.
	/// </summary>
	internal class XfcrcRecord : BiffRecord
	{
		private static uint[] _cache;

		private FrtHeader _frtHeader = FrtHeader.Create((ushort)BiffRecordType.XFCRC, 0);
		private ushort _reserved;
		private ushort _cxfs;
		private uint _crc;

		public XfcrcRecord()
		{
		}

		public XfcrcRecord(IEnumerable<XFRecord> records)
		{
			SetCrc(records);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.XFCRC; }
		}

		/// <summary>
		/// The CRC of [MS-OSHARED] 2.4.3.2 over the bytes of every XF, in order.
		/// </summary>
		public void SetCrc(IEnumerable<XFRecord> records)
		{
			if (_cache == null)
			{
				var cache = new uint[256];
				for (uint i = 0; i < 256; i++)
				{
					uint value = i << 24;
					for (int bit = 0; bit < 8; bit++)
						value = (value & 0x80000000) != 0 ? (value << 1) ^ 0xAF : value << 1;
					cache[i] = value;
				}
				_cache = cache;
			}
			var list = records.ToList();
			_cxfs = (ushort)list.Count;
			uint crc = 0;
			foreach (byte b in list.SelectMany(r => r.GetBytes()))
				crc = (crc << 8) ^ _cache[(crc >> 24) ^ b];
			_crc = crc;
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_frtHeader.Read(context.Reader);
			_reserved = context.ReadUInt16();
			_cxfs = context.ReadUInt16();
			_crc = context.ReadUInt32();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			_frtHeader.Write(context);
			context.Write(_reserved);
			context.Write(_cxfs);
			context.Write(_crc);
		}
	}
}
