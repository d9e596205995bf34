/*
 * Holds a fill pattern and two 7-bit colour indexes. Read skips one byte, takes the pattern from
 * the next byte, and unpacks a 16-bit word with the foreground in bits 0–6 and the background in
 * bits 7–13.
 */
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal struct DXFPat
	{
		public BackgroundPattern fls;
		public IcvXF icvBackground;
		public IcvXF icvForeground;

		private ushort icvs
		{
			// Packs the two colours as Read unpacks them. For example, foreground 8 and background
			// 9 give 8 | (9 << 7) = 1160.
			get { return (ushort)((byte)icvForeground | ((byte)icvBackground << 7)); }
		}

		public void Read(BinaryReader reader)
		{
			reader.ReadByte();
			// The pattern is held in the top six bits of the byte; Write shifts it back.
			fls = (BackgroundPattern)(byte)(reader.ReadByte() >> 2);
			ushort colors = reader.ReadUInt16();
			icvForeground = (IcvXF)(byte)(colors & 0x7F);
			icvBackground = (IcvXF)(byte)((colors >> 7) & 0x7F);
			Contract.Assert(icvs == colors);
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((byte)0);
			byte pattern = (byte)fls;
			pattern <<= 2;
			writer.Write(pattern);
			writer.Write(icvs);
		}
	}
}
