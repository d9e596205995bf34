/*
 * Unpacks these 14 bytes into fields with Read and packs them back with Write, using the same bit
 * positions in both, so a read XF writes out unchanged. Bits with no field of their own are held
 * in the private rest fields and merged back on writing. The fHasXFExt bit is the one exception:
 * it comes from the caller on each write, not from the bytes read.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The 14 bytes of an XF record after its font, format and flags [MS-XLS 2.5.20]: alignment
	/// and wrapping, indent and the fAtr bits, border styles and colours, then the fill pattern
	/// and its colours. Bits not kept as fields are kept as read.
	/// </summary>
	internal struct CellXF
	{
		public HorizontalCellAlignment alc;
		public bool fWrap;
		public VerticalCellAlignment alcV;
		public bool fAtrFnt;
		public bool fAtrBdr;
		public bool fAtrAlc;
		public bool _fAtrNum;
		public bool fAtrPat;
		public bool fAtrProt;
		public BorderStyle dgLeft;
		public BorderStyle dgRight;
		public BorderStyle dgTop;
		public BorderStyle dgBottom;
		public BorderStyle dgDiag;
		public IcvXF icvLeft;
		public IcvXF icvRight;
		public IcvXF icvTop;
		public IcvXF icvBottom;
		public IcvXF icvDiag;
		public BackgroundPattern _backgroundPattern;
		public IcvXF IcvFore;
		public IcvXF icvBack;

		/// <summary>
		/// Bits read but not split into fields; Write ORs them back in at the same positions.
		/// </summary>
		private ushort _alignmentRest;
		private ushort _indentRest;
		private ushort _grbitDiag;
		private bool _fsxButton;

		public void Read(BinaryReader reader)
		{
			// Bits 0-2 are horizontal alignment, bit 3 is wrap and bits 4-6 are vertical
			// alignment; for 0x0021, alc is 1, fWrap is false and alcV is 2.
			ushort alignment = reader.ReadUInt16();
			alc = (HorizontalCellAlignment)(alignment & 0x07);
			fWrap = (alignment & 0x08) != 0;
			alcV = (VerticalCellAlignment)((alignment >> 4) & 0x07);
			// The mask 0xFF80 keeps bit 7 and the high byte, none of which overlap the three
			// fields above.
			_alignmentRest = (ushort)(alignment & 0xFF80);

			ushort indent = reader.ReadUInt16();
			_fAtrNum = (indent & 0x0400) != 0;
			fAtrFnt = (indent & 0x0800) != 0;
			fAtrAlc = (indent & 0x1000) != 0;
			fAtrBdr = (indent & 0x2000) != 0;
			fAtrPat = (indent & 0x4000) != 0;
			fAtrProt = (indent & 0x8000) != 0;
			_indentRest = (ushort)(indent & 0x03FF);

			// Four 4-bit border styles sit in bits 0-15, two 7-bit palette indexes in bits 16-22
			// and 23-29, and the diagonal bits in 30-31.
			uint borders = reader.ReadUInt32();
			dgLeft = (BorderStyle)(borders & 0x0F);
			dgRight = (BorderStyle)((borders >> 4) & 0x0F);
			dgTop = (BorderStyle)((borders >> 8) & 0x0F);
			dgBottom = (BorderStyle)((borders >> 12) & 0x0F);
			icvLeft = (byte)((borders >> 16) & 0x7F);
			icvRight = (byte)((borders >> 23) & 0x7F);
			_grbitDiag = (ushort)(borders >> 30);

			// Bit 25 is not kept here; Write sets it from hasExtension instead.
			uint colors = reader.ReadUInt32();
			icvTop = (byte)(colors & 0x7F);
			icvBottom = (byte)((colors >> 7) & 0x7F);
			icvDiag = (byte)((colors >> 14) & 0x7F);
			dgDiag = (BorderStyle)((colors >> 21) & 0x0F);
			_backgroundPattern = (BackgroundPattern)((colors >> 26) & 0x3F);

			ushort fill = reader.ReadUInt16();
			IcvFore = (byte)(fill & 0x7F);
			icvBack = (byte)((fill >> 7) & 0x7F);
			// Bit 15 of this word is not kept, so Write always writes it as 0.
			_fsxButton = (fill & 0x4000) != 0;
		}

		/// <summary>
		/// hasExtension sets the fHasXFExt bit, which tells that an XFExt record follows.
		/// </summary>
		public void Write(BinaryWriter writer, bool hasExtension)
		{
			writer.Write((ushort)(_alignmentRest | ((int)alc & 0x07) | (fWrap ? 0x08 : 0) | (((int)alcV & 0x07) << 4)));
			writer.Write((ushort)(_indentRest | (_fAtrNum ? 0x0400 : 0) | (fAtrFnt ? 0x0800 : 0) | (fAtrAlc ? 0x1000 : 0)
				| (fAtrBdr ? 0x2000 : 0) | (fAtrPat ? 0x4000 : 0) | (fAtrProt ? 0x8000 : 0)));
			writer.Write((uint)(((uint)dgLeft & 0x0F) | (((uint)dgRight & 0x0F) << 4) | (((uint)dgTop & 0x0F) << 8)
				| (((uint)dgBottom & 0x0F) << 12) | (((uint)(byte)icvLeft & 0x7F) << 16) | (((uint)(byte)icvRight & 0x7F) << 23)
				| ((uint)_grbitDiag << 30)));
			writer.Write((uint)(((uint)(byte)icvTop & 0x7F) | (((uint)(byte)icvBottom & 0x7F) << 7) | (((uint)(byte)icvDiag & 0x7F) << 14)
				| (((uint)dgDiag & 0x0F) << 21) | (hasExtension ? 0x02000000u : 0) | (((uint)_backgroundPattern & 0x3F) << 26)));
			writer.Write((ushort)(((byte)IcvFore & 0x7F) | (((byte)icvBack & 0x7F) << 7) | (_fsxButton ? 0x4000 : 0)));
		}
	}
}
