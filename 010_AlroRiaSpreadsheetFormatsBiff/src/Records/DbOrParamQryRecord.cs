/*
 * Parses a query parameter record whose body layout depends on the record read just before it.
 * After an SXStringRecord the body is a ParamQry; after another DbOrParamQryRecord, reading throws
 * NotSupportedException; otherwise the body is a DbQuery. Both body types read a PARAMQRY_Fixed
 * block first, then a value chosen by its pbt and grbit fields. WriteContent throws
 * NotSupportedException, so the record is only read.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class PARAMQRY_Fixed
    {
        public void Read(BinaryReader reader)
        {
            // Eight bytes in all. The flag word packs pbt in bits 0 and 1, then unused1 and
            // fNonDefaultName in bits 2 and 3, so flags 0x09 gives pbt 1 and fNonDefaultName true.
            wTypeSql = (ODBCType)reader.ReadUInt16();
            UInt16 flags = reader.ReadUInt16();
            pbt = flags & 3;
            unused1 = (flags & 4) != 0;
            fNonDefaultName = (flags & 8) != 0;
            grbit = reader.ReadUInt16();
            fVal = reader.ReadUInt16();
        }

        UInt16 fVal;
        public UInt16 grbit;
        ODBCType wTypeSql;
        bool unused1;
        bool fNonDefaultName;
        internal int pbt;
    }

    abstract class ItemQueryBase
    {
        public abstract void Read(BinaryReader reader);
    }

    class SXString
    {
        UInt16 cch;
        XLUnicodeStringNoCch segment;

        public void Read(BinaryReader reader)
        {
            cch = reader.ReadUInt16();

            // 0xFFFF marks a string with no characters following and leaves segment null; any
            // other cch is the character count handed to the segment reader.
            if (0xFFFF != cch)
            {
                this.segment = new XLUnicodeStringNoCch();
                this.segment.Read(reader, cch);
            }
        }
    }

    class FMSER_param
    {
        UInt16 cce;
        Byte[] rgce;

        public void Read(BinaryReader reader)
        {
            // cce is a byte count; the bytes are kept raw, not parsed.
            cce = reader.ReadUInt16();
            rgce = reader.ReadBytes(cce);
        }
    }

    class DbQuery : ItemQueryBase
    {
        PARAMQRY_Fixed _fixed;
        Object rgb;

        public override void Read(BinaryReader reader)
        {
            _fixed = new PARAMQRY_Fixed();
            _fixed.Read(reader);
            SXString sxs;
            // pbt 0 reads a string and then one byte, pbt 1 reads a value picked by grbit, pbt 2
            // reads a length-prefixed byte block, and pbt 3 throws.
            switch (_fixed.pbt)
            {
                case 0:
                    //sxs
                    sxs = new SXString();
                    sxs.Read(reader);
                    // Read to advance past the byte; its value is dropped.
                    Byte chDecimal = reader.ReadByte();
                    rgb = sxs;
                    break;

                case 1:

                    // grbit 1 gives a double, 2 a string plus one byte, and 0x800 an Int32; any
                    // other value throws and ends the record read.
                    switch (_fixed.grbit)
                    {
                        case 1:
                            //dbl
                            rgb = reader.ReadDouble();
                            break;
                        case 2:
                            //sxs
                            sxs = new SXString();
                            sxs.Read(reader);
                            Byte chDecimal2 = reader.ReadByte();
                            rgb = sxs;
                            break;
                        case 0x800: //l
                            rgb = reader.ReadInt32();
                            break;
                        default:
                            throw new NotSupportedException();

                    }
                    break;
                case 2:
                    FMSER_param param = new FMSER_param();
                    param.Read(reader);
                    rgb = param;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Reads exactly the same layout as DbQuery; the two differ only in which preceding record
    /// leads DbOrParamQryRecord to pick them.
    /// </summary>
    class ParamQry : ItemQueryBase
    {
        PARAMQRY_Fixed _fixed;
        Object rgb;

        public override void Read(BinaryReader reader)
        {
            _fixed = new PARAMQRY_Fixed();
            _fixed.Read(reader);
            SXString sxs;
            switch (_fixed.pbt)
            {
                case 0:
                    //sxs
                    sxs = new SXString();
                    sxs.Read(reader);
                    Byte chDecimal = reader.ReadByte();
                    rgb = sxs;
                    break;

                case 1:

                    switch (_fixed.grbit)
                    {
                        case 1:
                            //dbl
                            rgb = reader.ReadDouble();
                            break;
                        case 2:
                            //sxs
                            sxs = new SXString();
                            sxs.Read(reader);
                            Byte chDecimal2 = reader.ReadByte();
                            rgb = sxs;
                            break;
                        case 0x800: //l
                            rgb = reader.ReadInt32();
                            break;
                        default:
                            throw new NotSupportedException();

                    }
                    break;
                case 2:
                    FMSER_param param = new FMSER_param();
                    param.Read(reader);
                    rgb = param;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    internal class DbOrParamQryRecord : BiffRecord
    {
        private ItemQueryBase rgb;

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DbOrParamQry; }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // Start position, used by the closing assert that the body consumed exactly length
            // bytes.
            Int64 pos = context.BaseStream.Position;

            BiffRecord previousRecord = context.PreviousRecord;

            // PreviousRecord must already hold the record read before this one for this choice to
            // work.
            if (previousRecord is SXStringRecord)
            {
                rgb = new ParamQry();
            }
            else if (previousRecord is DbOrParamQryRecord)
            {
                throw new NotSupportedException();
            }
            else
            {
                rgb = new DbQuery();
            }

            rgb.Read(context.Reader);

            Contract.Assert((context.BaseStream.Position - pos) == length);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            throw new NotSupportedException();
        }
    }
}
