/*
 * A 4-byte formatting run made of two 16-bit values, a character index and a font id, read and
 * written in that order. Length gives that fixed size.
 */
using System;
using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct FormatRun
    {
        ushort ich;
        ushort ifnt;

        public static int Length { get { return 4; } }
        public int Index { get { return ich; } }
        public ushort FontId { get { return ifnt; } }

        public FormatRun(ushort index, ushort fontId)
        {
            ich = index;
            ifnt = fontId;
        }
        public FormatRun(MultiBinaryReader reader)
        {
            ich = reader.ReadUInt16();
            ifnt = reader.ReadUInt16();

        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(ich);
            writer.Write(ifnt);
        }
    }
}
