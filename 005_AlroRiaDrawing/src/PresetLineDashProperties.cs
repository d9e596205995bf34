/*
 * Maps one "prstDash" element to a PresetLineDashValue through its val attribute.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A preset dash ("prstDash"); a missing val is a solid line.
    /// </summary>
    public class PresetLineDashProperties : LineDashProperties
    {
        private PresetLineDashValue val;

        public PresetLineDashValue Value
        {
            get { return val; }
            set { val = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            // A missing val reads as Solid.
            using (ReadContext c = context.Read("prstDash"))
                Value = c.GetOptionalEnum("val", PresetLineDashValue.Solid);
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            // val is always written, even for Solid, so a prstDash that had no val gets
            // val="solid" after a round trip.
            using (WriteContext c = context.Write("prstDash"))
                c.SetEnum("val", Value);
        }
    }
}
