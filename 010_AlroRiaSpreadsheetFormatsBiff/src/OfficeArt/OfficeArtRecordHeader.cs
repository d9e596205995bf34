using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// The 8-byte header of every drawing record [MS-ODRAW 2.2.1]: 4 bits of version and 12 of
    /// instance in one word, the record type, then the length of the body.
    /// </summary>
    internal struct OfficeArtRecordHeader
    {
        public const int ByteLength = 8;

        public byte recVer;
        public ushort recInstance;
        public RecType recType;
        public uint recLen;

        public void Read(BinaryReader reader)
        {
            ushort verInstance = reader.ReadUInt16();
            recVer = (byte)(verInstance & 0xF);
            recInstance = (ushort)(verInstance >> 4);
            recType = (RecType)reader.ReadUInt16();
            recLen = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)((recVer & 0xF) | (recInstance << 4)));
            writer.Write((ushort)recType);
            writer.Write(recLen);
        }

        /// <summary>
        /// The type of the next record without moving the stream; null at the end of the stream.
        /// </summary>
        public static RecType? Peek(OfficeArtReadContext context)
        {
            Stream stream = context.BaseStream;
            if (stream.Length - stream.Position < ByteLength)
                return null;
            long position = stream.Position;
            var header = new OfficeArtRecordHeader();
            header.Read(context.Reader);
            stream.Position = position;
            return header.recType;
        }
    }
}
