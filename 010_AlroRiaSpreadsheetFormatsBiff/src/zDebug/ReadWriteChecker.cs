using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.zDebug
{
	/// <summary>
	/// Checks that a structure written back gives the very bytes it was read from: a fresh copy is
	/// read from the same position, written out and compared, and the stream is put back. The
	/// checks are compiled in only when CHECK_READ_WRITE is defined; a check does not check the
	/// copies it reads.
	/// </summary>
	internal static class ReadWriteChecker
	{
		[ThreadStatic]
		private static bool _checking;

		[Conditional("CHECK_READ_WRITE")]
		public static void CheckClass<T>(AlroRia.Spreadsheet.Formats.Biff.Records.Action<T, BinaryReader> read, AlroRia.Spreadsheet.Formats.Biff.Records.Action<T, BinaryWriter> write, BinaryReader reader, T instance)
			where T : class
		{
			Check(reader.BaseStream, () =>
			{
				var copy = (T)Activator.CreateInstance(instance.GetType(), true);
				read(copy, reader);
				return w => write(copy, w);
			});
		}

		[Conditional("CHECK_READ_WRITE")]
		public static void CheckClass<T>(System.Action<T> read, AlroRia.Spreadsheet.Formats.Biff.Records.Action<T, BinaryWriter> write, BinaryReader reader, T instance)
			where T : class
		{
			CheckClass<T>((t, r) => read(t), write, reader, instance);
		}

		[Conditional("CHECK_READ_WRITE")]
		public static void CheckStruct<T>(MyAction<T, BinaryReader> read, MyAction<T, BinaryWriter> write, BinaryReader reader, ref T instance)
			where T : struct
		{
			Check(reader.BaseStream, () =>
			{
				var copy = default(T);
				read(ref copy, reader);
				return w => write(ref copy, w);
			});
		}

		[Conditional("CHECK_READ_WRITE")]
		public static void CheckOfficeArtClass<T>(AlroRia.Spreadsheet.Formats.Biff.Records.Action<T, OfficeArtReadContext> read, AlroRia.Spreadsheet.Formats.Biff.Records.Action<T, OfficeArtWriteContext> write, OfficeArtReadContext context, T instance)
			where T : class
		{
			Check(context.BaseStream, () =>
			{
				var copy = (T)Activator.CreateInstance(instance.GetType(), true);
				read(copy, context);
				return w => write(copy, new OfficeArtWriteContext(w, null));
			});
		}

		/// <summary>
		/// readCopy reads the copy and gives how to write it.
		/// </summary>
		private static void Check(Stream stream, System.Func<System.Action<BinaryWriter>> readCopy)
		{
			if (_checking)
				return;
			_checking = true;
			long start = stream.Position;
			try
			{
				System.Action<BinaryWriter> writeCopy = readCopy();
				var read = new byte[stream.Position - start];
				stream.Position = start;
				stream.Read(read, 0, read.Length);
				var output = new MemoryStream();
				using (var writer = new BinaryWriter(output))
				{
					writeCopy(writer);
					writer.Flush();
					byte[] written = output.ToArray();
					Contract.Assert(written.Length == read.Length && written.SequenceEqual(read));
				}
			}
			finally
			{
				stream.Position = start;
				_checking = false;
			}
		}
	}
}
