/*
 * Reads and writes a relative rectangle under whatever element name the caller passes, since
 * several elements share this shape. Each inset is an optional integer that falls back to 0 when
 * read and is left out when written as 0. A rectangle whose insets are all zero therefore
 * round-trips as an element with no attributes.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A rectangle given by its insets from each side in thousandths of a percent ("fillToRect",
    /// "tileRect", "srcRect", "fillRect"); every side defaults to 0.
    /// </summary>
    public class GeometryRelativeRectangle : IOfficeXmlSerializableAs
    {
        private int l, t, r, b;

        public int Left { get { return l; } set { l = value; } }
        public int Top { get { return t; } set { t = value; } }
        public int Right { get { return r; } set { r = value; } }
        public int Bottom { get { return b; } set { b = value; } }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                // Example: l="50000" t="50000" with no r or b reads as Left 50000, Top 50000,
                // Right 0 and Bottom 0, that is, 50% insets from the left and the top.
                Left = c.GetOptionalInteger("l", 0);
                Top = c.GetOptionalInteger("t", 0);
                Right = c.GetOptionalInteger("r", 0);
                Bottom = c.GetOptionalInteger("b", 0);
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                c.SetOptionalInteger("l", Left, 0);
                c.SetOptionalInteger("t", Top, 0);
                c.SetOptionalInteger("r", Right, 0);
                c.SetOptionalInteger("b", Bottom, 0);
            }
        }
    }
}
