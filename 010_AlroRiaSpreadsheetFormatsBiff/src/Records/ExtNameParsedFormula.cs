/*
 * Reads an extended name formula prefixed by its length: a 16-bit byte count, then a one-byte
 * token, then the remaining bytes.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;

    using System.IO;

    internal class ExtNameParsedFormula
    {
        private ushort cb;
        private byte extPtg;
        private byte[] val;

        public void Read(BinaryReader reader)
        {
            cb = reader.ReadUInt16();

            // Empty extended name is legal
            if (cb == 0)
                return;

            extPtg = reader.ReadByte();
            // cb includes the token byte, so cb = 5 gives one token byte followed by four value
            // bytes.
            val = reader.ReadBytes(cb - 1);
        }

        public void Write(BinaryWriter writer)
        {
            throw new NotImplementedException();
        }
    }
}
