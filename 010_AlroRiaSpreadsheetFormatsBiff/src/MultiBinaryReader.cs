using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Reads the bodies of a record and of its continue records as one stream. Only the
	/// characters of a string are cut at the end of a body (a new flags byte starts the next),
	/// so AttemptReadBytes stops there.
	/// </summary>
	internal class MultiBinaryReader
	{
		private readonly BinaryReader _reader;
		// Where each body ends in the joined stream.
		private readonly List<long> _ends = new List<long>();

		public MultiBinaryReader(IEnumerable<byte[]> buffers)
		{
			var stream = new MemoryStream();
			foreach (byte[] buffer in buffers)
			{
				stream.Write(buffer, 0, buffer.Length);
				_ends.Add(stream.Length);
			}
			stream.Position = 0;
			_reader = new BinaryReader(stream);
		}

		/// <summary>
		/// The joined stream, at the current position.
		/// </summary>
		public BinaryReader Reader { get { return _reader; } }

		public byte ReadByte() { return _reader.ReadByte(); }
		public ushort ReadUInt16() { return _reader.ReadUInt16(); }
		public uint ReadUInt32() { return _reader.ReadUInt32(); }
		public int ReadInt32() { return _reader.ReadInt32(); }
		public byte[] ReadBytes(int count) { return _reader.ReadBytes(count); }

		/// <summary>
		/// Reads up to count bytes, fewer when the current body ends first.
		/// </summary>
		public byte[] AttemptReadBytes(int count)
		{
			long position = _reader.BaseStream.Position;
			long end = _ends.FirstOrDefault(e => e > position);
			if (end == 0)
				throw new EndOfStreamException();
			return _reader.ReadBytes((int)Math.Min(count, end - position));
		}
	}
}
