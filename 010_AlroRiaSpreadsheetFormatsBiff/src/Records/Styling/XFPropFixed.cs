/*
 * Declares the XF property value types. Most are empty subclasses of XFFixedPropValue and take all
 * their reading and writing from it. XFPropColor instead handles its own fixed 8-byte layout and
 * converts it into a SpreadsheetColor using the read context.
 */
using System;
using IO=System.IO;
using static System.Diagnostics.Contracts.Contract;

namespace AlroRia.Spreadsheet.Formats.Biff.Records.Styling
{
    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class ReadingOrder : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class VertAlign : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class XFPropBlob : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class XFPropBold : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class XFPropBool : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class XFPropBorder : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.353 XFPropFixed
    /// </summary>
    internal class XFPropByte : XFFixedPropValue
    {
    }

    /// <summary>
    /// 2.5.357 XFPropColor
    /// </summary>
    internal class XFPropColor : XFPropValue
    {
        byte alpha;
        byte blue;
        byte green;
        byte icv;
        short nTintShade;
        byte red;
        XColorType xclrType;

        /// <summary>
        /// 8 bytes: flags, icv, the two-byte nTintShade and four colour bytes.
        /// </summary>
        public override int Length => 8;

        /// <summary>
        /// The length argument is ignored; a color always consumes 8 bytes.
        /// </summary>
        public override void Read(IO.BinaryReader reader, int length)
        {
            Read(reader);
        }

        private void Read(IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(
                (XFPropColor t, IO.BinaryReader r) => t.Read(r),
                (XFPropColor t, IO.BinaryWriter w) => t.Write(w),
                reader, this);

            byte flags = reader.ReadByte();
            // Bit 0 is discarded and the remaining bits form the color type, so a flags byte of
            // 0x05 gives type value 2.
            xclrType = (XColorType)(flags >> 1);
            icv = reader.ReadByte();
            nTintShade = reader.ReadInt16();
            red = reader.ReadByte();
            green = reader.ReadByte();
            blue = reader.ReadByte();
            alpha = reader.ReadByte();
        }

        public override void Write(IO.BinaryWriter writer)
        {
            // Bit 0 is always set on write, whatever was read.
            byte flags = (byte)(((byte)xclrType << 1) | 0x01);
            writer.Write(flags);
            writer.Write(icv);
            writer.Write(nTintShade);
            writer.Write(red);
            writer.Write(green);
            writer.Write(blue);
            writer.Write(alpha);
        }

        public SpreadsheetColor ToColor(BiffReaderWorkbookContext context)
        {
            SpreadsheetColor retVal;
            // Color types other than the four handled here throw NotSupportedException.
            switch (xclrType)
            {
                case XColorType.XCLRAUTO:
                    retVal = new AutomaticColor(true);
                    break;
                case XColorType.XCLRINDEXED:
                    // Indexed colors are looked up through the context by icv.
                    retVal = context.GetColor((IcvXF)icv);
                    break;
                case XColorType.XCLRRGB:
                    // The bytes are stored as red, green, blue, alpha and are reordered here for
                    // FromArgb.
                    retVal = new RgbColor(System.Windows.Media.Color.FromArgb(alpha, red, green, blue));
                    break;
                case XColorType.XCLRTHEMED:
                    // The tint is scaled by 32767: nTintShade 16384 gives about 0.5, and -32767
                    // gives -1.0.
                    retVal = new ThemeColor((AlroRia.Drawing.ColorSchemeIndex)icv, nTintShade / 32767.0);
                    break;
                default:
                    throw new NotSupportedException();
            }
            return retVal;
        }
    }

    /// <summary>
    /// The remaining types add nothing to XFFixedPropValue.
    /// </summary>
    internal class XFPropFillPattern : XFFixedPropValue
    {
    }

    internal class XFPropFontScheme : XFFixedPropValue
    {
    }

    internal class XFPropGradientFill : XFFixedPropValue
    {
    }

    internal class XFPropGradientStop : XFFixedPropValue
    {
    }

    internal class XFPropScript : XFFixedPropValue
    {
    }

    internal class XFPropTextRotation : XFFixedPropValue
    {
    }

    internal class XFPropUInt : XFFixedPropValue
    {
    }

    internal class XFPropUShort : XFFixedPropValue
    {
    }
}
