/*
 * Holds a reference header and a byte payload. The writing constructor builds the payload by
 * running a callback against a BinaryWriter, and GetItem lets a callback read it back through a
 * BinaryReader.
 */
using System;
using System.IO;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ContinueFrt12Record : BiffRecord
	{
		FrtRefHeader frtRefHeader = new FrtRefHeader() { grbitFrt = FrtFlags.fFrtAlert };
		public ContinueFrt12Record(Action<BinaryWriter> bufferAction, RangeAddress address)
		{
			frtRefHeader.rt = (ushort)FrtRecordType.ContinueFrt12;
			frtRefHeader.ref8 = (Ref8)address;
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					bufferAction(writer);
					// Flush pushes any bytes still buffered in the writer into the stream before
					// the stream is copied.
					writer.Flush();
					stream.Position = 0;
					_buffer = new byte[stream.Length];
					stream.Read(_buffer, 0, _buffer.Length);
				}
			}
		}

		public ContinueFrt12Record()
		{ }

		private byte[] _buffer;
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			// Starts from a default header, not the initializer's alert flag, before reading.
			frtRefHeader = default(FrtRefHeader);
			this.frtRefHeader.Read(context.Reader);
			_buffer = context.ReadBytes(length - FrtRefHeader.ByteLength);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ContinueFrt12; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			this.frtRefHeader.Write(context.Writer);
			context.Write(_buffer);
		}

		/// <summary>
		/// Each call reads from the start of the payload.
		/// </summary>
		public T GetItem<T>(Func<BinaryReader, T> func)
		{
			using (MemoryStream stream = new MemoryStream(_buffer))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					return func(reader);
				}
			}
		}
	}
}
