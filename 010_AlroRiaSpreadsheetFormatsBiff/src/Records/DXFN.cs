/*
 * Reads and writes a differential formatting block made of six flag bytes followed by optional
 * sub-blocks for number format, font, alignment, border, pattern and protection. Each sub-block is
 * present only when its presence bit in the fourth flag byte is set. The properties Ah, Ip, Qw,
 * Wd, Er and Rh each rebuild one flag byte from the boolean fields, and Write emits them in the
 * order Read consumes them. After parsing, Read serializes the record again and compares the
 * result with the source bytes. SetFromDifferencialStyleRecord fills the fields from a style
 * before writing, and ToDifferencialStyleRecord turns decoded fields into a style, copying each
 * property only when its Ninch field is false.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal struct DXFN
	{
		/// <summary>
		/// Each field ending in Ninch, when true, makes ToDifferencialStyleRecord skip the matching
		/// property. Ah, Ip, Qw and Wd pack these fields into the flag bytes.
		/// </summary>
		private bool alchNinch;
		private bool alcvNinch;
		private bool cIndentNinch;
		/// <summary>
		/// These sub-blocks are read and written only when the matching ibitAtr field is set;
		/// otherwise they keep whatever value they already hold.
		/// </summary>
		private DXFALC DxAlc;
		private DXFBdr DxBdr;
		private DXFFntD DxFnt;
		private DXFNum DXFNum;
		private DXFPat DxPat;
		private DXFProt DxProt;
		private bool fIfmtUser;
		private bool fIfntNinch;
		private bool fMergeCellNinch;
		private bool fNewBorder;
		private bool fShrinkNinch;
		private bool fZeroInited;
		private bool flsNinch;
		private bool glBottomNinch;
		private bool glDiagDownNinch;
		private bool glDiagUpNinch;
		private bool glLeftNinch;
		private bool glRightNinch;
		private bool glTopNinch;
		private bool hiddenNinch;
		private bool iReadingOrderNinch;
		/// <summary>
		/// The presence bits are packed into Wd. Read and Write both handle the sub-blocks in the
		/// order Num, Fnt, Alc, Bdr, Pat, Prot, and the two must keep the same order.
		/// </summary>
		private bool ibitAtrAlc;
		private bool ibitAtrBdr;
		private bool ibitAtrFnt;
		private bool ibitAtrNum;
		private bool ibitAtrPat;
		private bool ibitAtrProt;
		private bool icvBNinch;
		private bool icvFNinch;
		private bool ifmtNinch;
		private bool kintoNinch;
		private bool lockedNinch;
		private bool trotNinch;
		private bool _unused1;
		private bool _unused2;
		private bool wrapNinch;
		/// <summary>
		/// This flag is true while Read's self-check runs, so a nested Read returns before it
		/// starts another check.
		/// </summary>
		private bool inTest;
		private bool reserved11;
		private bool reserved12;
		private byte reserved21;
		private byte reserved22;
		private bool w2;

		/// <summary>
		/// Builds the sixth flag byte from fZeroInited in the top bit and reserved22 in the low
		/// seven bits, just as Read splits it. For example, fZeroInited true with reserved22 = 5
		/// gives 0x85.
		/// </summary>
		byte Rh
		{
			get
			{
				byte result = 0;
				if (fZeroInited)
					result |= 0x80;
				result |= reserved22;
				return result;
			}
		}

		/// <summary>
		/// Builds the fifth flag byte from fIfmtUser, _unused2 and fNewBorder in bits 0–2, with
		/// reserved21 in bits 3–7. Read stores flags5 &gt;&gt; 3, so 0x2D (binary 00101101) sets
		/// fIfmtUser and fNewBorder and gives reserved21 = 5. Shifting 5 back by three bits
		/// rebuilds 0x2D.
		/// </summary>
		byte Er
		{
			get
			{
				byte result = 0;
				if (fIfmtUser)
					result |= 0x01;
				if (_unused2)
					result |= 0x02;
				if (fNewBorder)
					result |= 0x04;
				result |= (byte)(reserved21 << 3);
				return result;
			}
		}

		/// <summary>
		/// Builds the fourth flag byte from w2 in bit 0, the six presence bits in bits 1–6 and
		/// iReadingOrderNinch in bit 7. For example, 0x0A sets ibitAtrNum and ibitAtrAlc, so only
		/// the number and alignment sub-blocks follow.
		/// </summary>
		byte Wd
		{
			get
			{
				byte result = 0;
				if (w2)
					result |= 0x01;
				if (ibitAtrNum)
					result |= 0x02;
				if (ibitAtrFnt)
					result |= 0x04;
				if (ibitAtrAlc)
					result |= 0x08;
				if (ibitAtrBdr)
					result |= 0x10;
				if (ibitAtrPat)
					result |= 0x20;
				if (ibitAtrProt)
					result |= 0x40;
				if (iReadingOrderNinch)
					result |= 0x80;


				return result;
			}
		}

		/// <summary>
		/// Builds the third flag byte, which holds the fill, number-format and font Ninch fields in
		/// its low five bits.
		/// </summary>
		public byte Qw
		{
			get
			{
				byte result = 0;
				if (flsNinch)
					result |= 0x01;
				if (icvFNinch)
					result |= 0x02;
				if (icvBNinch)
					result |= 0x04;
				if (ifmtNinch)
					result |= 0x08;
				if (fIfntNinch)
					result |= 0x10;
				if (_unused1)
					result |= 0x20;
				if (reserved11)
					result |= 0x40;
				if (reserved12)
					result |= 0x80;
				return result;
			}
		}

		/// <summary>
		/// Builds the second flag byte, which holds the protection flags and the six border-side
		/// flags.
		/// </summary>
		public byte Ip
		{
			get
			{
				byte result = 0;
				if (lockedNinch)
					result |= 0x01;
				if (hiddenNinch)
					result |= 0x02;
				if (glLeftNinch)
					result |= 0x04;
				if (glRightNinch)
					result |= 0x08;
				if (glTopNinch)
					result |= 0x10;
				if (glBottomNinch)
					result |= 0x20;
				if (glDiagDownNinch)
					result |= 0x40;
				if (glDiagUpNinch)
					result |= 0x80;
				return result;
			}
		}

		/// <summary>
		/// Builds the first flag byte, which holds the eight alignment Ninch fields.
		/// </summary>
		public byte Ah
		{
			get
			{
				byte result = 0;
				if (alchNinch)
					result |= 0x1;
				if (alcvNinch)
					result |= 0x2;
				if (wrapNinch)
					result |= 0x4;
				if (trotNinch)
					result |= 0x8;
				if (kintoNinch)
					result |= 0x10;
				if (cIndentNinch)
					result |= 0x20;
				if (fShrinkNinch)
					result |= 0x40;
				if (fMergeCellNinch)
					result |= 0x80;
				return result;
			}
		}

		/// <summary>
		/// The local names flags2, flags1 and so on do not follow stream order: the first byte read
		/// is the one Ah rebuilds. Each decoded byte is checked against its property, so any bit
		/// lost in decoding trips an assertion.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			ReadWriteChecker.CheckStruct((ref DXFN t, BinaryReader r) => t.Read(r), (ref DXFN t, BinaryWriter w) => t.Write(w), reader, ref this);

			// The start position is kept so the self-check can reread exactly the bytes this
			// record occupied.
			var start = reader.BaseStream.Position;
			byte flags2 =reader.ReadByte();
			byte flags1 =reader.ReadByte();
			byte flags3=reader.ReadByte();

			byte flags4=reader.ReadByte();
			byte flags5=reader.ReadByte();
			byte flags6=reader.ReadByte();

			alchNinch = (flags2 & 0x1) != 0;
			alcvNinch = (flags2 & 0x2) != 0;
			wrapNinch = (flags2 & 0x4) != 0;
			trotNinch = (flags2 & 0x8) != 0;
			kintoNinch = (flags2 & 0x10) != 0;
			cIndentNinch = (flags2 & 0x20) != 0;
			fShrinkNinch = (flags2 & 0x40) != 0;
			fMergeCellNinch = (flags2 & 0x80) != 0;
			Contract.Assert(flags2 == Ah);

			lockedNinch = (flags1 & 0x01) != 0;
			hiddenNinch = (flags1 & 0x02) != 0;
			glLeftNinch = (flags1 & 0x04) != 0;
			glRightNinch = (flags1 & 0x08) != 0;
			glTopNinch = (flags1 & 0x10) != 0;
			glBottomNinch = (flags1 & 0x20) != 0;
			glDiagDownNinch = (flags1 & 0x40) != 0;
			glDiagUpNinch = (flags1 & 0x80) != 0;

			Contract.Assert(flags1 == Ip);

			flsNinch = (flags3 & 0x01) != 0;
			icvFNinch = (flags3 & 0x02) != 0;
			icvBNinch = (flags3 & 0x04) != 0;
			ifmtNinch = (flags3 & 0x08) != 0;
			fIfntNinch = (flags3 & 0x10) != 0;
			_unused1 = (flags3 & 0x20) != 0;
			reserved11 = (flags3 & 0x40) != 0;
			reserved12 = (flags3 & 0x80) != 0;
			Contract.Assert(Qw == flags3);

			w2 = (flags4 & 0x01) != 0;
			ibitAtrNum = (flags4 & 0x02) != 0;
			ibitAtrFnt = (flags4 & 0x04) != 0;
			ibitAtrAlc = (flags4 & 0x08) != 0;
			ibitAtrBdr = (flags4 & 0x10) != 0;
			ibitAtrPat = (flags4 & 0x20) != 0;
			ibitAtrProt = (flags4 & 0x40) != 0;
			iReadingOrderNinch = (flags4 & 0x80) != 0;

			Contract.Assert(flags4 == Wd);

			fIfmtUser = (flags5 & 0x01) != 0;
			_unused2 = (flags5 & 0x02) != 0;
			fNewBorder = (flags5 & 0x04) != 0;
			// Keeps the upper five bits as a number so that Er can shift them back into place.
			reserved21 = (byte)(flags5 >> 3);

			fZeroInited = (flags6 & 0x80) != 0;
			reserved22 = (byte)(flags6 & 0x7F);

			Contract.Assert(flags2 == Ah);
			Contract.Assert(flags5 == Er);
			Contract.Assert(flags1 == Ip);

			Contract.Assert(flags6 == Rh);
			Contract.Assert(flags4 == Wd);

			Contract.Assert(flags6 == Rh);

			// DXFNum.Create needs fIfmtUser, so the fifth flag byte must be decoded before this
			// point.
			if (ibitAtrNum)
			{
				DXFNum = DXFNum.Create(fIfmtUser);
				DXFNum.Read(reader);
			}
			if (ibitAtrFnt)
			{
				DxFnt = new DXFFntD();
				DxFnt.Read(reader);
			}
			if (ibitAtrAlc)
			{
				DxAlc = new DXFALC();
				DxAlc.Read(reader);
			}
			if (ibitAtrBdr)
			{
				DxBdr = new DXFBdr();
				DxBdr.Read(reader);
			}
			if (ibitAtrPat)
			{
				DxPat = new DXFPat();
				DxPat.Read(reader);
			}
			if (ibitAtrProt)
			{
				DxProt = new DXFProt();
				DxProt.Read(reader);
			}
			// The self-check writes the record into a memory stream and compares that output byte
			// by byte with the original bytes.
			if (inTest)
				return;
			inTest = true;
			var end = reader.BaseStream.Position;
			var mj = new MemoryStream(100000000);

			var writer = new BinaryWriter(mj);
			Write(writer);
			// The serialized length must equal the number of bytes consumed from the source, end -
			// start.
			Contract.Assert(writer.BaseStream.Position == end - start);
			var x = new byte[writer.BaseStream.Position];
			var z = new byte[writer.BaseStream.Position];

			mj.Position = 0;
			mj.Read(z, z.Length, 0);

			// Rewinds the source stream to reread the original bytes for the comparison.
			reader.BaseStream.Position = start;
			reader.BaseStream.Read(x, x.Length, 0);
			for (int i = 0; i < x .Length; i++)
			{
				Contract.Assert(x[i] == z[i]);
				
			}

			// Restores the stream to the end of the record so the caller goes on reading after it.
			reader.BaseStream.Position = end;
			inTest = false;
		}

		/// <summary>
		/// First marks nearly every property as absent, then clears flags only for what the style
		/// supplies. Only a background fill is copied, as a pattern sub-block with two colours and
		/// a pattern type. A Background that is not a PatternFill makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public void SetFromDifferencialStyleRecord(DifferentialStyleRecord record, BiffWriterWorkbookContext context)
		{
			icvBNinch = true;
			icvFNinch = true;
			alcvNinch = true;
			alchNinch = true;
			alcvNinch = true;
			wrapNinch = true;
			trotNinch = true;
			kintoNinch = true;
			cIndentNinch = true;
			fShrinkNinch = true;
			fMergeCellNinch = true;
			lockedNinch = true;
			hiddenNinch = true;
			glLeftNinch = true;
			glRightNinch = true;
			glTopNinch = true;
			glBottomNinch = true;
			glDiagDownNinch = true;
			glDiagUpNinch = true;
			flsNinch = true;
			icvFNinch = true;
			ifmtNinch = true;
			fIfntNinch = true;
			fZeroInited = true;
			iReadingOrderNinch = true;
			_unused1 = true;
			_unused2 = true;
			if (record.Background != null)
			{
				icvBNinch = false;
				ibitAtrPat = true;
				icvFNinch = false;
				PatternFill patternFill = (PatternFill)record.Background;
				DxPat.icvBackground = context.GetColor(patternFill.BackgroundColor, IcvXF.DefaultBackground);
				DxPat.icvForeground = context.GetColor(patternFill.ForegroundColor, IcvXF.DefaultForeground);
				DxPat.fls = XFRecord.ConvertToBiff(patternFill.Type);
				flsNinch = false;
			}
		}

		/// <summary>
		/// cfExRecord may be null. When it is given, a gradient or background colour from it
		/// replaces the pattern fill built from indexed colours, and its cell text colour sets the
		/// font foreground.
		/// </summary>
		public DifferentialStyleRecord ToDifferencialStyleRecord(BiffReaderWorkbookContext context,
			IPropertyProvider cfExRecord)
		{
			DifferentialStyleRecord result = new DifferentialStyleRecord();
			// A fill is built if either colour is present, and the missing colour stays null. The
			// pattern type is Solid unless flsNinch is false, in which case it comes from
			// DxPat.fls.
			if (!icvBNinch || !icvFNinch)
			{
				SpreadsheetColor background = null;
				if (!icvBNinch)
					background = context.GetColor(DxPat.icvBackground, IcvXF.DefaultBackground);
				SpreadsheetColor foreground = null;
				if (!icvFNinch)
					foreground = context.GetColor(DxPat.icvForeground, IcvXF.DefaultForeground);
				PatternType PatternFill = PatternType.Solid;
				if (!flsNinch)
				{
					PatternFill = XFRecord.ConvertFromBiff(DxPat.fls);
				}
				result.Background = new PatternFill(foreground, background, PatternFill);
			}
			if (!alcvNinch)
				result.EnsureAlignment().VerticalAlignment = (VerticalCellAlignment)DxAlc.Alcv;
			// An Alch value of 255 is not mapped, so the horizontal alignment stays unset.
			if (!alchNinch)
				if (!(DxAlc.Alch == 255))
					result.EnsureAlignment().HorizontalAlignment = (HorizontalCellAlignment)DxAlc.Alch;
			if (!wrapNinch)
				result.EnsureAlignment().WrapText= DxAlc.WrapText;
			if (!trotNinch)
				result.EnsureAlignment().TextRotation = DxAlc.TextRotation;
			if (!kintoNinch)
				result.EnsureAlignment().LastLineJustified= DxAlc.JustLast;
			if (!cIndentNinch)
				result.EnsureAlignment().Indentation= DxAlc.Indentation;
			if (!fShrinkNinch)
				result.EnsureAlignment().ShrinkToFit= DxAlc.ShrinkToFit;
			if (!fMergeCellNinch)
				result.EnsureAlignment().MergeCell = DxAlc.MergeCell;
			if (!lockedNinch)
				result.EnsureProtection().Locked = DxProt.Locked.Value;
			if (!hiddenNinch)
				result.EnsureProtection().Hidden = DxProt.Hidden.Value;
			if (!ifmtNinch)
				result.NumberFormat = DXFNum.GetNumberFormat();
			// If the font flag is clear, conversion throws NotImplementedException, so a record
			// carrying font settings cannot be turned into a style here.
			if (!fIfntNinch)
				throw new NotImplementedException();
			Border left = null;
			Border right = null;
			Border top = null;
			Border bottom = null;
			Border diagonalDown = null;
			Border diagonalUp = null;
			if (!glLeftNinch)
				left = CreateBorder(DxBdr.DgLeft, DxBdr.IcvLeft, ExtPropType.LeftBorderColor, context, cfExRecord);
			if (!glRightNinch)
				right = CreateBorder(DxBdr.DgRight, DxBdr.IcvRight, ExtPropType.RightBorderColor, context, cfExRecord);

			if (!glTopNinch)
				top = CreateBorder(DxBdr.DgTop, DxBdr.IcvTop, ExtPropType.TopBorderColor, context, cfExRecord);
			if (!glBottomNinch)
				bottom = CreateBorder(DxBdr.DgBottom, DxBdr.IcvBottom, ExtPropType.BottomBorderColor, context, cfExRecord);
			// Each diagonal needs both its own Ninch field clear and its direction bit set in
			// DxBdr. Both diagonals share the DgDiag style and the IcvDiag colour.
			if (!glDiagDownNinch&&DxBdr.BitDiagDown)
				diagonalDown = CreateBorder(DxBdr.DgDiag, DxBdr.IcvDiag,ExtPropType.DiagonalBorderColor, context, cfExRecord);
			if (!glDiagUpNinch && DxBdr.BitDiagUp)
				diagonalUp = CreateBorder(DxBdr.DgDiag, DxBdr.IcvDiag, ExtPropType.DiagonalBorderColor, context, cfExRecord);

			// Borders is assigned only when at least one side produced a Border, so a record
			// without borders leaves the property unset.
			if (new object[] { left, right, top, bottom, diagonalDown, diagonalUp }.Any(o=>o!=null))
			{
				result.Borders = new Borders
				{
					Left = left,
					Right = right,
					Top = top,
					Bottom = bottom,
					DiagonalDown = diagonalDown,
					DiagonalUp = diagonalUp,
				};
			}
			if (cfExRecord != null)
			{

				var gradient = cfExRecord.GetPropertyValue<XFExtGradient>(ExtPropType.GradientFill);
				if (gradient != null)
					result.Background = gradient.ToFill();
				else
				{
					FullColorExt fill = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.BackgroundColor);
					if (fill != null)
					{
						result.Background = new PatternFill(fill.ToColor());
					}
				}

				FullColorExt foreround = null;
				foreround = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.CellTextColor);
				if (foreround != null)
					result.EnsureFont().Foreground = foreround.ToColor();

				// Indentation, font scheme and border colours in the extension are not copied into
				// the result; if any of them is present, an assertion fires.
				IntExt indent = cfExRecord.GetPropertyValue<IntExt>(ExtPropType.Indentation);
				if (indent != null)
				{
					Contract.Assert(false, "indent");
				}
				IntExt fontScheme = cfExRecord.GetPropertyValue<IntExt>(ExtPropType.FontScheme);
				if (fontScheme != null)
				{
					Contract.Assert(false, "Font scheme");
				}
				FullColorExt left2 = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.LeftBorderColor);
				FullColorExt right2 = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.RightBorderColor);
				FullColorExt top2 = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.TopBorderColor);
				FullColorExt bottom2 = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.BottomBorderColor);
				FullColorExt diagonal2 = cfExRecord.GetPropertyValue<FullColorExt>(ExtPropType.DiagonalBorderColor);
				if (left2 != null || top2 != null || right2 != null || bottom2 != null || diagonal2 != null)
				{
					Contract.Assert(false, "border");
				}
			}

			return result;
		}

		/// <summary>
		/// Takes the colour from the extension property when there is one, otherwise from the
		/// indexed colour, passing IcvXF.NoBorder as fallback when the style is None. It returns
		/// null only when the style is None and no colour resolves, so a None border with a colour
		/// still produces a Border.
		/// </summary>
		private Border CreateBorder(BorderStyle style, IcvXF color, ExtPropType extendedProperty,
			BiffReaderWorkbookContext context, IPropertyProvider cfExRecord)
		{
			SpreadsheetColor borderColor;
		FullColorExt extColor = cfExRecord != null ? cfExRecord.GetPropertyValue<FullColorExt>(extendedProperty) : null;
		if(extColor!=null)
			borderColor = extColor.ToColor();
		else
					borderColor = style != BorderStyle.None
						? context.GetColor(color)
						: context.GetColor(color, IcvXF.NoBorder);
			if (style == BorderStyle.None && borderColor == null)
				return null;
				return new Border(style, borderColor);
		}

		/// <summary>
		/// Writes the six flag bytes in the order Read consumes them, then each sub-block whose
		/// presence bit is set. The assertion requires a font name whenever the font sub-block will
		/// be written.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			Contract.Assert(!ibitAtrFnt || DxFnt.FontName != null);
			writer.Write(Ah);
			writer.Write(Ip);
			writer.Write(Qw);
			writer.Write(Wd);
			writer.Write(Er);
			writer.Write(Rh);
			if (ibitAtrNum)
			{

				DXFNum.Write(writer);
			}
			if (ibitAtrFnt)
			{
					DxFnt.Write(writer);
			}
			if (ibitAtrAlc)
			{
			
					DxAlc.Write(writer);
			}
			if (ibitAtrBdr)
			{				
					DxBdr.Write(writer);
			}
			if (ibitAtrPat)
			{				
					DxPat.Write(writer);
			}
			if (ibitAtrProt)
			{
					DxProt.Write(writer);
			}
		}
	}
}
