/*
 * Holds the extended settings of a conditional-format rule outside the CF12 form and moves them to
 * and from a binary stream. The rule-based constructor fills the template parameters, differential
 * formatting, priority and comparison function for writing. The parameterless constructor pairs
 * with Read for loading. Read and Write walk the same field order, and Read picks the template
 * parameter block from the template byte through CFExTemplateParams.Create.
 */
using AlroRia.Core;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Extensibility;
using System;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFExNonCF12
    {
        private CFComparisonFunction _cp;
        private ushort _icf;
        private byte cbTemplateParm;
        internal DXFN12 dxf;
        internal bool fActive;
        internal bool fHasDXF;
        internal bool fStopIfTrue;
        private byte icfTemplate;
        internal ushort ipriority;
        private bool reserved1;
        private CFExTemplateParams rgbTemplateParms;

        public CFExNonCF12(CFExTemplateParams templateParameters, BiffWriterWorkbookContext context,
            StandardConditionalFormattingRule rule)
        {
            rgbTemplateParms = templateParameters;
            cbTemplateParm = templateParameters.Length;
            icfTemplate = templateParameters.Type;

            dxf.SetFromDifferencialStyleRecord(rule.DifferentialStyleRecord, context);

            ipriority = (ushort) rule.Priority;

            _cp = CFRecord.GetComparisonFunction(rule);
        }

        public CFExNonCF12()
        {
        }

        /// <summary>
        /// Packs the three flags into one byte, with fActive as bit 0x1, fStopIfTrue as 0x2 and
        /// reserved1 as 0x4, so an active rule that stops further evaluation gives 3.
        /// </summary>
        internal byte Ae
        {
            get
            {
                byte a = 0;
                if (fActive) a |= 1;
                if (fStopIfTrue) a |= 2;
                if (reserved1) a |= 4;
                return a;
            }
        }

        public CFExTemplateParams RgbTemplateParms
        {
            get { return rgbTemplateParms; }
        }

        public void Read(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass<CFExNonCF12>((t, r) => t.Read(r), (t, w) => t.Write(w), reader, this);

            // The layout is a two-byte _icf, a one-byte comparison function, a one-byte template,
            // a two-byte priority, a flag byte, a DXF presence byte, an optional DXF, a parameter
            // length byte and then the parameter block.
            _icf = reader.ReadUInt16();
            _cp = (CFComparisonFunction) reader.ReadByte();
            icfTemplate = reader.ReadByte();
            ipriority = reader.ReadUInt16();
            byte flags = reader.ReadByte();
            fActive = (flags & 0x01) != 0;
            fStopIfTrue = (flags & 0x02) != 0;
            reserved1 = (flags & 0x04) != 0;
            fActive = (flags & 0x01) != 0;
            // Rebuilding the byte from the parsed flags checks that no bit beyond 0x1, 0x2 and 0x4
            // was set.
            Contract.Assert(flags == Ae);
            fHasDXF = reader.ReadByte() != 0;
            if (fHasDXF)
            {
                dxf = new DXFN12();
                dxf.Read(reader);
            }

            // The length byte is stored but does not size the read; the block class chosen from
            // icfTemplate reads its own fixed count of bytes.
            cbTemplateParm = reader.ReadByte();
            rgbTemplateParms = CFExTemplateParams.Create((CFTemplate) icfTemplate);
            rgbTemplateParms.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_icf);
            writer.Write((byte) _cp);
            writer.Write(icfTemplate);
            writer.Write(ipriority);
            writer.Write(Ae);
            // fHasDXF is written as a 0 or 1 byte, and the DXF body follows only when it is set,
            // matching Read.
            if (fHasDXF)
            {
                writer.Write((byte) 0x1);
                dxf.Write(writer);
            }
            else
            {
                writer.Write((byte) 0x0);
            }

            writer.Write(cbTemplateParm);
            rgbTemplateParms.Write(writer);
        }
    }
}
