/*
 * Converts a colour scale to and from its binary conditional-format form. The writing constructor
 * turns the scale's colours into curve items and its conditions into interpolation items, each
 * with an evenly spaced position. Read parses the counts, the flags and both item lists.
 * ToColorScale rebuilds a scale from what was read, in stored order.
 */
using AlroRia.Core.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.Contracts;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFGradient : CFBase
    {
        /// <summary>
        /// Written back as read; a gradient built for writing emits this initial value.
        /// </summary>
        private ushort unused = 0x85;
        private byte reserved1;
        private readonly List<CFGradientInterpItem> rgInterp = new List<CFGradientInterpItem>();
        private readonly List<CFGradientItem> rgCurve = new List<CFGradientItem>();
        private bool fClamp;
        private bool fBackground;
        public CFGradient(Spreadsheet.ColorScale colorScale, BiffWriterWorkbookContext context, Cell cell)
        {
            // A gradient built from a colour scale sets both flags, so Ab writes 3.
            fClamp = true;
            fBackground = true;

            // Each position is i divided by the count minus one, spreading the items from 0 to 1,
            // so three colours get 0, 0.5 and 1.
            double itemsDoubleValue1 = colorScale.Colors.Count;
            if (itemsDoubleValue1 > 0) itemsDoubleValue1--;
            for (int i = 0; i < colorScale.Colors.Count; i++)
            {
                rgCurve.Add(new CFGradientItem(colorScale.Colors[i], i / itemsDoubleValue1));
            }

            // Conditions are spaced the same way, using their own count independently of the
            // number of colours.
            double conditionsDoubleValue = colorScale.Conditions.Count;
            if (conditionsDoubleValue > 0)
                conditionsDoubleValue--;
            for (int i = 0; i < colorScale.Conditions.Count; i++)
            {
                rgInterp.Add(new CFGradientInterpItem(colorScale.Conditions[i], i / conditionsDoubleValue, context, cell));
            }
        }

        public CFGradient()
		{
		}

        private static Action<CFGradient, BinaryReader> g_read = (t, r) => t.Read(r);
        private static Action<CFGradient, BinaryWriter> g_write = (t, w) => t.Write(w);

        /// <summary>
        /// fClamp is bit 0x1 and fBackground is bit 0x2.
        /// </summary>
        protected byte Ab
        {
            get
            {
                byte a = 0;
                if (fClamp) a |= 0x1;
                if (fBackground) a |= 0x2;
                return a;
            }
        }

        public override void Read(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(g_read, g_write, reader, this);
            long pos = reader.BaseStream.Position;

            unused = reader.ReadUInt16();
            reserved1 = reader.ReadByte();
            // Both counts are single bytes read before the flags, and the lists follow the flags
            // with the interpolation items first.
            byte rgInterpLen = reader.ReadByte();
            byte rgCurveLen = reader.ReadByte();
            byte flags = reader.ReadByte();
            fClamp = (flags & 0x01) != 0;
            fBackground = (flags & 0x02) != 0;
            // Checks that the flag byte has no bits beyond 0x1 and 0x2.
            Contract.Assert(Ab == flags);
            // Clearing first lets Read replace whatever the constructor or an earlier Read put in
            // the lists.
            rgInterp.Clear();
            for (int i = 0; i < rgInterpLen; i++)
            {
                CFGradientInterpItem item = new CFGradientInterpItem();
                item.Read(reader);
                rgInterp.Add(item);
            }

            rgCurve.Clear();
            for (int i = 0; i < rgCurveLen; i++)
            {
                CFGradientItem item = new CFGradientItem();
                item.Read(reader);
                rgCurve.Add(item);
            }
        }

        public override void Write(BinaryWriter writer)
        { 
            writer.Write(unused);
            writer.Write(reserved1);
            // Each count field is one byte, so the list sizes are cast down, and the items follow
            // in the order Read expects.
            byte rgInterpLen = (byte)rgInterp.Count;
            byte rgCurveLen = (byte)rgCurve.Count;
            writer.Write(rgInterpLen);
            writer.Write(rgCurveLen);
            writer.Write(Ab);
            foreach (var item in rgInterp) item.Write(writer);
            foreach (var item in rgCurve) item.Write(writer);
        }

        public AlroRia.Spreadsheet.ColorScale ToColorScale(BiffReaderWorksheetContext context)
        {
            ColorScale colorScale  = new ColorScale();
            // The flags and the item positions are not carried into the ColorScale; only colours
            // and conditions are, in stored order.
            foreach (var column in this.rgCurve)
            {
                colorScale.Colors.Add(column.ToColor());
            }

            foreach (var item in rgInterp)
            {
                colorScale.Conditions.Add(item.ToCondition(context));
            }
            return colorScale;
        }
    }
}
