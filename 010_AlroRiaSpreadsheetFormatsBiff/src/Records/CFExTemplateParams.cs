/*
 * Models the template parameter block that follows a CFEx record's formatting, with one subclass
 * per template family. Create maps a template code read from the stream to the class that parses
 * it, while writers pick a class directly and use its Type and Length. Each Read and Write shown
 * moves 16 bytes. The averages, date and text blocks hold a two-byte value and 14 further bytes.
 * The filter block holds a flag byte, a two-byte value and 13 bytes, and the default block keeps
 * all 16 bytes raw.
 */
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Extensibility;
using System;
using System.IO;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal abstract class CFExTemplateParams
    {
        /// <summary>
        /// Text, date, average and filter templates get their own parsers; every other code falls
        /// back to the raw 16-byte default block, whose bytes are written back unchanged.
        /// </summary>
        public static CFExTemplateParams Create(CFTemplate icfTemplate)
        {
            switch (icfTemplate)
            {
                case CFTemplate.Filter:
                    return new CFExFilterParams();
                case CFTemplate.ContainsText:
                    return new CFExTextTemplateParams();
                case CFTemplate.Today:
                    return new CFExDateTemplateParams();
                case CFTemplate.Tomorrow:
                    return new CFExDateTemplateParams();
                case CFTemplate.Yesterday:
                    return new CFExDateTemplateParams();
                case CFTemplate.Last7Days:
                    return new CFExDateTemplateParams();
                case CFTemplate.LastMonth:
                    return new CFExDateTemplateParams();
                case CFTemplate.NextMonth:
                    return new CFExDateTemplateParams();
                case CFTemplate.ThisWeek:
                    return new CFExDateTemplateParams();
                case CFTemplate.NextWeek:
                    return new CFExDateTemplateParams();
                case CFTemplate.LastWeek:
                    return new CFExDateTemplateParams();
                case CFTemplate.ThisMonth:
                    return new CFExDateTemplateParams();
                case CFTemplate.AboveAverage:
                    return new CFExAveragesTemplateParams();
                case CFTemplate.BelowAverage:
                    return new CFExAveragesTemplateParams();
                case CFTemplate.AboveOrEqualToAverage:
                    return new CFExAveragesTemplateParams();
                case CFTemplate.BelowOrEqualToAverage:
                    return new CFExAveragesTemplateParams();
                default:               
                    return new CFExDefaultTemplateParams();
            }
        }

        protected CFExTemplateParams()
        {
        }

        /// <summary>
        /// Template code that the owning record stores in its icfTemplate byte.
        /// </summary>
        public abstract byte Type { get; }

        /// <summary>
        /// Size of the block, which the owning record stores as its cbTemplateParm byte.
        /// </summary>
        public abstract byte Length { get; }

        public abstract void Read(BinaryReader reader);
        public abstract void Write(BinaryWriter writer);
    }

    internal class CFExAveragesTemplateParams : CFExTemplateParams
    {
        public CFExAveragesTemplateParams()
		{
		}

        /// <summary>
        /// Threshold read and written as a two-byte value; a block created for writing leaves it at
        /// its zero value.
        /// </summary>
        private AverageThreshold iParam;

        public override void Read(BinaryReader reader)
        {
            iParam = (AverageThreshold) reader.ReadUInt16();
            // The 14 reserved bytes are discarded, and Write emits zeros in their place.
            byte[] reserved = reader.ReadBytes(14);
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write((ushort) iParam);
            writer.Write(new byte[14]);
        }

        public override byte Type
        {
            get { return (byte) 0x19; }
        }

        public override byte Length
        {
            get { return (byte) 16; }
        }
    }

    internal class CFExDateTemplateParams : CFExTemplateParams
    {
        private ushort dateOp;
        /// <summary>
        /// Unlike the averages and text blocks, the date block keeps the reserved bytes it read and
        /// writes them back; a new block writes 14 zero bytes.
        /// </summary>
        private byte[] reserved = new byte[14];

        public CFExDateTemplateParams()
		{
		}

        public override void Read(BinaryReader reader)
        {
            dateOp = reader.ReadUInt16();
            reserved = reader.ReadBytes(14);
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write(dateOp);
            writer.Write(reserved);
        }

        public override byte Type
        {
            get { throw new NotImplementedException(); }
        }

        public override byte Length
        {
            get { throw new NotImplementedException(); }
        }
    }

    internal class CFExDefaultTemplateParams : CFExTemplateParams
    {
        /// <summary>
        /// Raw payload copied through unchanged on a read and write round trip; a new block writes
        /// 16 zeros.
        /// </summary>
        private byte[] data = new byte[16];

        public CFExDefaultTemplateParams()
		{
		}

        public override void Read(BinaryReader reader)
        {
            data = reader.ReadBytes(16);
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write(data);
        }

        public override byte Type
        {
            get { return (byte) 0x0; }
        }

        public override byte Length
        {
            get { return (byte) 16; }
        }
    }

    internal class CFExFilterParams : CFExTemplateParams
    {

        /// <summary>
        /// The filter block is a flag byte, a two-byte parameter and these 13 bytes, which are kept
        /// and written back, making 16 in all.
        /// </summary>
        private byte[] reserved2 = new byte[13];
        private bool fTop;
        private bool fPercent;
        private ushort iParam;

        public CFExFilterParams()
		{
		}

        public override void Read(BinaryReader reader)
        {
            byte flags = reader.ReadByte();
            fTop = (flags & 0x01) != 0;
            fPercent = (flags & 0x02) != 0;
            // Rebuilding the flag byte checks that no bit other than 0x1 (fTop) and 0x2 (fPercent)
            // was set.
            System.Diagnostics.Contracts.Contract.Assert(Ab == flags);
            iParam = reader.ReadUInt16();
            reserved2 = reader.ReadBytes(13);
        }

        /// <summary>
        /// Packs fTop into bit 0x1 and fPercent into bit 0x2, so a filter with both set writes 3.
        /// </summary>
        protected byte Ab
        {
            get
            {
                byte a = 0;
                if (fTop) a |= 0x1;
                if (fPercent) a |= 0x2;
                return a;
            }
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write(Ab);
            writer.Write(iParam);
            writer.Write(reserved2);
        }
        public override byte Type
        {
            get { return (byte) 0x05; }
        }

        public override byte Length
        {
            get { throw new NotImplementedException(); }
        }
    }

    internal class CFExTextTemplateParams : CFExTemplateParams
    {
        /// <summary>
        /// Text comparison kind, stored as a two-byte value.
        /// </summary>
        TextTemplateParamsType ctp;

        public CFExTextTemplateParams()
		{
		}

        public CFExTextTemplateParams(TextTemplateParamsType type)
        {
            this.ctp = type;
        }

        public override void Read(BinaryReader reader)
        {
            ctp = (TextTemplateParamsType) reader.ReadUInt16();
            // The reserved bytes are skipped, and Write emits 14 zeros after the type.
            byte[] reserved = reader.ReadBytes(14);
        }

        public TextTemplateParamsType TextRuleType
        {
            get { return ctp; }
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write((ushort) ctp);
            writer.Write(new byte[14]);
        }

        public override byte Type
        {
            get { return (byte) 0x08; }
        }

        public override byte Length
        {
            get { return (byte) 16; }
        }
    }
}
