/*
 * Holds a four-byte font style block: one flag byte carrying italic (0x02) and strikeout (0x80),
 * then three bytes kept verbatim.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct Ts
    {
        bool _ftsItalic;
        bool _ftsStrikeout;


        public void Read(System.IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct<Ts>(
                (ref Ts t, System.IO.BinaryReader r) => t.Read(r),
                (ref Ts t, System.IO.BinaryWriter w) => t.Write(w),
            reader, ref this);
            var flags = reader.ReadByte();
            // The raw byte is kept so Write reproduces bits other than 0x02 and 0x80 exactly; only
            // an instance never read builds the byte from the two booleans.
            keepB = flags;
            _ftsItalic = (flags & 0x02) != 0;
            _ftsStrikeout = (flags & 0x80) != 0;
            unused = reader.ReadBytes(3);
        }
        public void Write(System.IO.BinaryWriter writer)
        {
			if (keepB.HasValue) writer.Write(keepB.Value);
			else
			{
				byte flags = 0;
				if (_ftsItalic) { flags |= 0x02; }
				if (_ftsStrikeout) { flags |= 0x80; }
				writer.Write(flags);
			}
			// An instance never read writes three zero bytes, keeping the block at four bytes.
			if(unused == null) unused = new byte [3];
            writer.Write(unused);
        }
        byte[] unused;
        byte? keepB;

    }
}
