/*
 * Reads and writes one gradient stop as a "gs" element, with an integer position attribute and one
 * colour child read through ColorBase.ReadColor. The position is kept in file units and is scaled
 * to 0 to 1 only when GradientFillProperties builds a brush.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour at a position of a gradient ("gs"), the position in thousandths of a percent.
    /// </summary>
    public class GradientStop : IOfficeXmlSerializable
    {
        private int pos;
        private ColorBase color;

        public int Position
        {
            get { return pos; }
            set { pos = value; }
        }

        public ColorBase Color
        {
            get { return color; }
            set { color = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("gs"))
            {
                // Read with GetInteger rather than an optional form, so no default position is
                // supplied here when "pos" is missing.
                Position = c.GetInteger("pos");
                Color = ColorBase.ReadColor(c);
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("gs"))
            {
                c.SetInteger("pos", Position);
                c.WriteElement(Color);
            }
        }
    }
}
