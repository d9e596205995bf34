/*
 * Reads and writes one "tab" element, a tab stop with a position and an alignment. Both attributes
 * are optional, with defaults 0 and Left.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class TextTabStop :
        IOfficeXmlSerializable
    {
        TextTabAlignmentType algn;
        int pos;

        public int Position
        {
            get { return pos; }
            set { pos = value; }
        }

        public TextTabAlignmentType Alignment
        {
            get { return algn; }
            set { algn = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("tab"))
            {
                // An absent "pos" reads as 0 and an absent "algn" reads as Left. The writer passes
                // the same defaults, so reading and writing agree.
                Position = c.GetOptionalInteger("pos", 0);
                Alignment = c.GetOptionalEnum("algn", TextTabAlignmentType.Left);
            }
        }
        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("tab"))
            {
                c.SetOptionalInteger("pos", Position, 0);
                c.SetOptionalEnum("algn", Alignment, TextTabAlignmentType.Left);
            }
        }
    }
}
