/*
 * Reserves a four-byte int in a seekable stream and fills it in later. GetLength returns a
 * disposable that, on Dispose, writes the number of bytes written since it was created into that
 * reserved slot.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class DeferredIntWriter
    {
        readonly long position;
        readonly BinaryWriter writer;

        public DeferredIntWriter(BinaryWriter writer)
        {
            this.position = writer.BaseStream.Position;
            this.writer = writer;
            writer.Write((int)0);
        }

        /// <summary>
        /// Seeks back to the reserved slot, writes the value, then restores the position so that
        /// later writes continue where they left off.
        /// </summary>
        public void Write(int i)
        {
            long curPosition = this.writer.BaseStream.Position;
            this.writer.BaseStream.Position = this.position;
            this.writer.Write(i);
            this.writer.BaseStream.Position = curPosition;
        }

        public IDisposable GetLength()
        {
            return new GetLengthAction(this);
        }

        class GetLengthAction : IDisposable
        {
            readonly DeferredIntWriter _deferredIntWriter;
            readonly long startPosition;

            public GetLengthAction(DeferredIntWriter deferredIntWriter)
            {
                this._deferredIntWriter = deferredIntWriter;
                this.startPosition = this._deferredIntWriter.writer.BaseStream.Position;
            }

            public void Dispose()
            {
                long curPosition = this._deferredIntWriter.writer.BaseStream.Position;
                // For example, created at position 104 and disposed at 150, so 46 is written.
                int length = (int)(curPosition - this.startPosition);
                this._deferredIntWriter.Write(length);
            }
        }
    }
}
