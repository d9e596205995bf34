/*
 * Wraps a COM IStream of a compound file as a .NET Stream. Reads, writes and seeks go through a
 * scratch managed array or an unmanaged out-value, and CanRead and CanWrite follow the FileAccess
 * given to the constructor.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// A stream of a compound file as a .NET stream; writing is allowed when the access given
	/// includes it. Disposing releases the COM stream.
	/// </summary>
	internal sealed class CFStream : Stream
	{
		private IStream _stream;
		private readonly FileAccess _access;

		public CFStream(IStream stream, FileAccess access)
		{
			_stream = stream;
			_access = access;
		}

		public override bool CanRead { get { return (_access & FileAccess.Read) != 0; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return (_access & FileAccess.Write) != 0; } }

		public override long Length
		{
			get
			{
				STATSTG stat;
				// Flag 1 (STATFLAG_NONAME) asks for the size without the element name, so no name
				// string is allocated.
				_stream.Stat(out stat, 1);
				return stat.cbSize;
			}
		}

		public override long Position
		{
			// Seeking 0 from the current position moves nothing and returns where the stream is.
			get { return Seek(0, SeekOrigin.Current); }
			set { Seek(value, SeekOrigin.Begin); }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// IStream.Read fills its array from the start, so bytes land in a scratch array and
			// only the n actually read are copied into buffer at offset.
			var data = new byte[count];
			IntPtr read = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				_stream.Read(data, count, read);
				int n = Marshal.ReadInt32(read);
				Array.Copy(data, 0, buffer, offset, n);
				return n;
			}
			finally
			{
				Marshal.FreeHGlobal(read);
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			var data = new byte[count];
			Array.Copy(buffer, offset, data, 0, count);
			_stream.Write(data, count, IntPtr.Zero);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			IntPtr position = Marshal.AllocHGlobal(sizeof(long));
			try
			{
				// SeekOrigin Begin, Current and End are 0, 1 and 2, the same values as
				// STREAM_SEEK_SET, CUR and END, so the cast passes straight through.
				_stream.Seek(offset, (int)origin, position);
				return Marshal.ReadInt64(position);
			}
			finally
			{
				Marshal.FreeHGlobal(position);
			}
		}

		public override void SetLength(long value)
		{
			_stream.SetSize(value);
		}

		public override void Flush()
		{
			_stream.Commit(0);
		}

		protected override void Dispose(bool disposing)
		{
			if (_stream != null)
			{
				// Nulling the field makes a second Dispose skip the release.
				Marshal.ReleaseComObject(_stream);
				_stream = null;
			}
			base.Dispose(disposing);
		}
	}
}
