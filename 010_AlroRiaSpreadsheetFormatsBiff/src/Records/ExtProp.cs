/*
 * Holds one typed extended property and reads or writes it as a 16-bit type, a 16-bit total size
 * and a value whose layout depends on the type. Read picks the value class from the type and then
 * lets that value read itself. Write emits the same layout and derives the size from the value's
 * Length. Create builds a color property directly from a spreadsheet color.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;

    using AlroRia.Spreadsheet;

    using System.IO;
    using System.Diagnostics.Contracts;

    internal struct ExtProp
    {
        public ExtPropType extType;
        public ExtPropValueBase value;

        /// <summary>
        /// The type is asserted to be a defined enum member, but the value is always built as a
        /// full color, whatever type is given.
        /// </summary>
        public static ExtProp Create(ExtPropType type, SpreadsheetColor color)
        {
            ExtProp prop = new ExtProp();
            Contract.Assert(Enum.IsDefined(typeof(ExtPropType), type));
            prop.extType = type;
            prop.value= FullColorExt.Create(color);
            return prop;
        }

        public ExtProp(ExtPropType type, ExtPropValueBase value)
        {
            this.extType = type;
            this.value = value;
        }

        public void Read(BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct<ExtProp>((ref ExtProp t, BinaryReader r) => t.Read(r), (ref ExtProp t, BinaryWriter w) => t.Write(w), reader, ref this);
            extType = (ExtPropType)reader.ReadUInt16();
            Contract.Assert(Enum.IsDefined(typeof(ExtPropType), extType));
            // Size of the whole property, including the four header bytes read just above.
            ushort countOfBytesRead = reader.ReadUInt16();

            // A type not listed here throws NotSupportedException after the type and size fields
            // have been consumed.
            switch (extType)
            {
                case ExtPropType.ForegroundColor:
                case ExtPropType.BackgroundColor:
                case ExtPropType.TopBorderColor:
                case ExtPropType.BottomBorderColor:
                case ExtPropType.LeftBorderColor:
                case ExtPropType.RightBorderColor:
                case ExtPropType.DiagonalBorderColor:
                case ExtPropType.CellTextColor:
                    value = new FullColorExt();
                    break;
                case ExtPropType.FontScheme:
                case ExtPropType.Indentation:
                    value = new IntExt();
                    break;
                case ExtPropType.GradientFill:
                    value = new XFExtGradient();
                    break;
                default:
                    throw new NotSupportedException();
            }

            value.Read(reader);
            // The stored size counts the 2-byte type and the 2-byte size, so a value with Length 8
            // must be announced as 12.
            Contract.Assert(countOfBytesRead == (value.Length + 4));
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((UInt16)extType);
            // Size is value length + 2 + 2, the same sum that Read asserts against.
            writer.Write((UInt16)(value.Length + sizeof(UInt16) + sizeof(UInt16)));
            value.Write(writer);
        }
    }
}
