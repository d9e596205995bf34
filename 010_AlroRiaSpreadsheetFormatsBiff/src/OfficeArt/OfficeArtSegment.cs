/*
 * Stands for a half-open range of positions, from start up to but not including end, in a memory
 * stream of written drawing bytes, and copies that range out on request.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// A run of drawing bytes between two embedded records.
    /// </summary>
    internal class OfficeArtSegment
    {
        private readonly long _start;
        private readonly long _end;

        public OfficeArtSegment(long start, long end, bool isFirst)
        {
            _start = start;
            _end = end;
            IsFirst = isFirst;
        }

        public bool IsFirst { get; private set; }
        public bool IsEmpty { get { return _end == _start; } }

        /// <summary>
        /// Reads from the stream's underlying array, so start and end are absolute stream
        /// positions; for example, start 100 and end 160 give 60 bytes.
        /// </summary>
        public byte[] GetBytes(MemoryStream stream)
        {
            var bytes = new byte[_end - _start];
            Array.Copy(stream.GetBuffer(), _start, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
