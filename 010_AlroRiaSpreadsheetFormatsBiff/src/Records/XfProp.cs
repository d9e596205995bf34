using System.IO;
using AlroRia.Spreadsheet.Formats.Biff.Records.Styling;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// One formatting property of a style extension [MS-XLS 2.5.342]: its type, its byte count
    /// (4 more than the value), then the value.
    /// </summary>
    internal struct XfProp
    {
        public XFPropDataBlobType Type { get; private set; }
        public XFPropValue Value { get; private set; }

        public void Read(BinaryReader reader)
        {
            Type = (XFPropDataBlobType)reader.ReadUInt16();
            // The stored size counts the 4 bytes of type and size themselves, so an 8-byte value
            // is stored as 12 and read as 8.
            int length = reader.ReadUInt16() - 4;
            // The value object is chosen from the type before reading, since only it knows how to
            // parse its bytes.
            Value = Create(Type);
            Value.Read(reader, length);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)Type);
            // The same 4 bytes are added back here. Value.Length must count only the value's
            // bytes, or the size read back will be wrong.
            writer.Write((ushort)(Value.Length + 4));
            Value.Write(writer);
        }

        private static XFPropValue Create(XFPropDataBlobType type)
        {
            switch (type)
            {
                // All three colour properties share one value shape.
                case XFPropDataBlobType.ForegroundColor:
                case XFPropDataBlobType.BackgroundColor:
                case XFPropDataBlobType.TextColor:
                    return new XFPropColor();
                case XFPropDataBlobType.FillPattern:
                    return new XFPropFillPattern();
                case XFPropDataBlobType.GradientFill:
                    return new XFPropGradientFill();
                case XFPropDataBlobType.GradientStop:
                    return new XFPropGradientStop();
                // All seven border sides share one value shape.
                case XFPropDataBlobType.TopBorder:
                case XFPropDataBlobType.BottomBorder:
                case XFPropDataBlobType.LeftBorder:
                case XFPropDataBlobType.RightBorder:
                case XFPropDataBlobType.DiagonalBorder:
                case XFPropDataBlobType.VerticalBorder:
                case XFPropDataBlobType.HorizontalBorder:
                    return new XFPropBorder();
                case XFPropDataBlobType.ReadingOrder:
                    return new ReadingOrder();
                case XFPropDataBlobType.VerticalAlignment:
                    return new VertAlign();
                case XFPropDataBlobType.TextRotation:
                    return new XFPropTextRotation();
                case XFPropDataBlobType.FontName:
                    return new XFPropLPWideString();
                case XFPropDataBlobType.FontWeight:
                    return new XFPropBold();
                case XFPropDataBlobType.FontUnderline:
                    return new XFPropUnderline();
                case XFPropDataBlobType.Script:
                    return new XFPropScript();
                case XFPropDataBlobType.FontScheme:
                    return new XFPropFontScheme();
                case XFPropDataBlobType.TextSize:
                    return new XFPropUInt();
                case XFPropDataBlobType.NumberFormat:
                    return new XFPropBlob();
                case XFPropDataBlobType.FormatIdentifier:
                    return new XFPropUShort();
                case XFPropDataBlobType.HorizontalAlignment:
                case XFPropDataBlobType.TextIndentation:
                case XFPropDataBlobType.RelativeTextIndentationLevel:
                case XFPropDataBlobType.CharacterSet:
                case XFPropDataBlobType.FontFamily:
                    return new XFPropByte();
                // Any type not listed, including unknown ones, is read as a boolean value and is
                // given the remaining length.
                default:
                    return new XFPropBool();
            }
        }
    }
}
