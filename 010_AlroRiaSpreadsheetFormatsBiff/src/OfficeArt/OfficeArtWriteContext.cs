using System.Collections.Generic;
using System.IO;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Passed down to OfficeArtRecords as they are written. The object and text records that
    /// client data and text boxes carry are not part of the drawing bytes: the drawing is cut
    /// into segments at them, and each segment is followed by its record.
    /// </summary>
    internal class OfficeArtWriteContext
    {
        private readonly BinaryWriter _writer;
        private readonly BiffWriterWorkbookContext _workbookContext;
        private readonly List<Pair<OfficeArtSegment, BiffRecord>> _segments = new List<Pair<OfficeArtSegment, BiffRecord>>();
        private readonly Dictionary<Comment, ObjRecord> _commentToObjectTable = new Dictionary<Comment, ObjRecord>();
        private long _segmentStart;

        public OfficeArtWriteContext(BinaryWriter writer, BiffWriterWorkbookContext workbookContext)
        {
            _writer = writer;
            _workbookContext = workbookContext;
            _segmentStart = writer.BaseStream.Position;
        }

        public BinaryWriter Writer { get { return _writer; } }
        public Stream BaseStream { get { return _writer.BaseStream; } }
        public BiffWriterWorkbookContext WorkbookContext { get { return _workbookContext; } }
        public Dictionary<Comment, ObjRecord> CommentToObjectTable { get { return _commentToObjectTable; } }

        public void Write(byte value) { _writer.Write(value); }
        public void Write(short value) { _writer.Write(value); }
        public void Write(ushort value) { _writer.Write(value); }
        public void Write(int value) { _writer.Write(value); }
        public void Write(uint value) { _writer.Write(value); }
        public void Write(byte[] value) { _writer.Write(value); }

        public void WriteOptionalChild(OfficeArtRecord record)
        {
            if (record != null)
                record.Write(this);
        }

        public void WriteOptionalChildren(params OfficeArtRecord[] records)
        {
            foreach (OfficeArtRecord record in records)
                WriteOptionalChild(record);
        }

        /// <summary>
        /// The note object of a comment, made when its shape is built.
        /// </summary>
        public ObjRecord CreateObjRecord(Comment comment)
        {
            var record = new ObjRecord(new FtNts());
            _commentToObjectTable.Add(comment, record);
            return record;
        }

        public void AddEmbeddedObjRecord(ObjRecord record)
        {
            EndSegment(record);
        }

        public void AddEmbeddedTxoRecord(TxORecord record)
        {
            EndSegment(record);
        }

        public ushort GetFontId(AlroRia.Spreadsheet.Internals.Font font)
        {
            return _workbookContext.GetFontId(font);
        }

        public int GetBlipId(Blip blip)
        {
            return _workbookContext.GetBlipId(blip);
        }

        private void EndSegment(BiffRecord record)
        {
            long position = BaseStream.Position;
            _segments.Add(new Pair<OfficeArtSegment, BiffRecord>(new OfficeArtSegment(_segmentStart, position, _segments.Count == 0), record));
            _segmentStart = position;
        }

        /// <summary>
        /// The drawing bytes cut at each embedded record, with that record; the last segment, the
        /// rest of the drawing, has none.
        /// </summary>
        public IEnumerable<Pair<OfficeArtSegment, BiffRecord>> GetSegments()
        {
            foreach (var segment in _segments)
                yield return segment;
            yield return new Pair<OfficeArtSegment, BiffRecord>(new OfficeArtSegment(_segmentStart, BaseStream.Position, _segments.Count == 0), null);
        }
    }
}
