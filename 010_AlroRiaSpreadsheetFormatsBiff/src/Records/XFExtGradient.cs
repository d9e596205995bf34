/*
 * Converts a GradientFill to and from its binary form: an XFPropGradient block, a 32-bit stop
 * count, then one GradStop per stop. The constructor copies a fill in and checks that ToFill
 * rebuilds an equal fill. Read and Write handle the bytes in matching order. Length adds 4 bytes
 * for the count to the fixed sizes of the block and of each stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class XFExtGradient : ExtPropValueBase
    {
       private XFPropGradient _gradient;
       private readonly List<GradStop> _rgGradStops = new List<GradStop>();

       internal XFExtGradient(GradientFill gradientFill)
        {
            this._gradient = new XFPropGradient(gradientFill);
            foreach (var g in gradientFill.Stops)
                _rgGradStops.Add(new GradStop(g));

            // The assertion is reached only when the round trip yields a fill that differs from
            // the input.
            bool equal = ToFill().Equals(gradientFill);
            if(!equal)
            {
                System.Diagnostics.Contracts.Contract.Assert(this.ToFill().Equals(gradientFill));
            }
        }

       public XFExtGradient()
       {
       }

        public override void Read(System.IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(t => t.Read(reader), (t, w) => t.Write(w), reader, this);
            // The field is reset first so that every value comes from the stream. Because
            // _gradient is a struct field, calling Read on it updates this instance's copy.
            _gradient = default(XFPropGradient);
            _gradient.Read(reader);
            var cGradStops = reader.ReadUInt32();
            // The stops are cleared so that a second Read replaces them instead of appending.
            _rgGradStops.Clear();
            for (System.Int32 i = 0; i < cGradStops; i++)
            {
                var gradStop = new GradStop();
                gradStop.Read(reader);
                _rgGradStops.Add(gradStop);
            }
        }

        public override int Length
        {
            // For example, two stops give 4 + 44 + 2 * GradStop.Length bytes.
            get { return 4 + XFPropGradient.Length + _rgGradStops.Count * GradStop.Length; }
        }

        public override void Write(System.IO.BinaryWriter writer)
        {
            this._gradient.Write(writer);
            writer.Write((System.UInt32)_rgGradStops.Count);
            foreach (var g in _rgGradStops)
                g.Write(writer);
        }

        public GradientFill ToFill()
        {
            var fill = this._gradient.ToFill();
            // Stops are appended, in stored order, to the stopless fill that XFPropGradient.ToFill
            // returns.
            foreach (var item in _rgGradStops)
            {
                fill.Stops.Add(item.ToStop());
            }
            return fill;
        }
    }
}
