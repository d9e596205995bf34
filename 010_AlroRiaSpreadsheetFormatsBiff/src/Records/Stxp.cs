using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Font properties of a differential format [MS-XLS 2.5.250]: height in twips (-1 when not
    /// set), style flags, weight, script, underline, family, character set and an unused byte.
    /// </summary>
    struct Stxp
    {
        int twpHeight;
        Ts ts;
        ushort bls;
        ushort sss;
        byte uls;
        byte bFamily;
        byte bCharSet;
        byte unused;
        bool read;

        public void Read(BinaryReader reader)
        {
            twpHeight = reader.ReadInt32();
            ts.Read(reader);
            bls = reader.ReadUInt16();
            sss = reader.ReadUInt16();
            uls = reader.ReadByte();
            bFamily = reader.ReadByte();
            bCharSet = reader.ReadByte();
            unused = reader.ReadByte();
            read = true;
        }

        /// <summary>
        /// A value never read is written with no height set.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(read ? twpHeight : -1);
            ts.Write(writer);
            writer.Write(bls);
            writer.Write(sss);
            writer.Write(uls);
            writer.Write(bFamily);
            writer.Write(bCharSet);
            writer.Write(unused);
        }
    }
}
