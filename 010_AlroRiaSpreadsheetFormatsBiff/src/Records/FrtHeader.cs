/*
 * A fixed 12-byte future-record header made of a 16-bit record type, 16-bit flags and 8 reserved
 * bytes, read and written in that order. Create leaves the reserved bytes zero, and ToString marks
 * a zero type as invalid.
 */
using System.IO;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct FrtHeader
    {
        /// <summary>
        /// 2 + 2 + 8 bytes, matching what Read and Write move.
        /// </summary>
        internal const int Size = 12;
        internal const int ByteLength = Size;

        internal ushort _rt;
        internal FrtFlags _grbitFrt;
        ulong _reserved;


        public void Read(BinaryReader reader)
        {
            _rt = reader.ReadUInt16();
            _grbitFrt = (FrtFlags)reader.ReadUInt16();
            _reserved = reader.ReadUInt64();
        }

        public override string ToString()
        {
            return string.Format("{{rt = {0}, grBitfrt = {1}, reserved = {2}}}",
                _rt == 0 ? "INVALID!!" : _rt.ToString(), _grbitFrt, _reserved);
        }

        public static FrtHeader Create(ushort rt_, FrtFlags grbitFrt_)
        {
            return new FrtHeader { _rt = rt_, _grbitFrt = grbitFrt_ };
        }

        /// <summary>
        /// Produces the same bytes as Write(BinaryWriter) on the context's writer.
        /// </summary>
        public void Write(BiffWriterWorkbookContext context)
        {
            Write(context.Writer);
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(_rt);
            writer.Write((ushort)_grbitFrt);
            writer.Write(_reserved);
        }
    }

}
