/*
 * Reads one rule of a solver container and writes it back byte for byte. The static Read parses
 * the 8-byte header, picks the subclass from the record type and copies exactly recLen body bytes.
 * The subclass then parses those bytes through its own reader. Write emits the stored header and
 * body unchanged, so ByteLength is 8 plus the body length.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-ODRAW] 2.2.19
    /// <summary>
    /// A rule of a solver container: a record header, then a body that the rule reads. The body
    /// is kept as read so that writing gives back the same bytes.
    /// </summary>
    internal abstract class OfficeArtSolverContainerFileBlock
    {
        private readonly OfficeArtRecordHeader _header;
        private byte[] _body;

        protected OfficeArtSolverContainerFileBlock(OfficeArtRecordHeader header)
        {
            _header = header;
        }

        public int ByteLength
        {
            get { return OfficeArtRecordHeader.ByteLength + _body.Length; }
        }

        protected abstract void ReadNoHeader(BinaryReader reader);

        public static OfficeArtSolverContainerFileBlock Read(BinaryReader reader)
        {
            var header = new OfficeArtRecordHeader();
            header.Read(reader);
            OfficeArtSolverContainerFileBlock block;
            switch (header.recType)
            {
                case RecType.OfficeArtFConnectorRule:
                    block = new OfficeArtFConnectorRule(header);
                    break;
                case RecType.OfficeArtFArcRule:
                    block = new OfficeArtFArcRule(header);
                    break;
                case RecType.OfficeArtFCalloutRule:
                    block = new OfficeArtFCalloutRule(header);
                    break;
                // Any other record type ends reading with NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
            // The whole body is taken before parsing, so the outer reader ends up at the next
            // record even if ReadNoHeader reads fewer than recLen bytes.
            block._body = reader.ReadBytes((int)header.recLen);
            // Parsing from a separate stream over the body keeps ReadNoHeader from reading into
            // the next record.
            using (var bodyReader = new BinaryReader(new MemoryStream(block._body)))
                block.ReadNoHeader(bodyReader);
            return block;
        }

        public void Write(BinaryWriter writer)
        {
            _header.Write(writer);
            writer.Write(_body);
        }
    }
}
