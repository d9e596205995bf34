/*
 * Reads and writes a custom geometry's text rectangle as a "rect" element with the four attributes
 * l, t, r and b, all read with GetString, keeping each side as a string so that guide names and
 * literal numbers round-trip unchanged.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The text rectangle of a custom geometry; each side is a number or a guide name, kept as
    /// written.
    /// </summary>
    public class GeometryRectangle : IOfficeXmlSerializable
    {
        /// <summary>
        /// Strings rather than numbers because a side may name a guide; nothing here resolves a
        /// name to a value.
        /// </summary>
        private string l, t, r, b;

        public string Left { get { return l; } set { l = value; } }
        public string Top { get { return t; } set { t = value; } }
        public string Right { get { return r; } set { r = value; } }
        public string Bottom { get { return b; } set { b = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("rect"))
            {
                Left = c.GetString("l");
                Top = c.GetString("t");
                Right = c.GetString("r");
                Bottom = c.GetString("b");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("rect"))
            {
                c.SetString("l", Left);
                c.SetString("t", Top);
                c.SetString("r", Right);
                c.SetString("b", Bottom);
            }
        }
    }
}
