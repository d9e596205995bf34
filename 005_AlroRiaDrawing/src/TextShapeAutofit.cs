/*
 * Serializes the empty "spAutoFit" element, a text autofit choice with no attributes or children
 * to read or write.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class TextShapeAutofit : TextAutofit
    {
        internal override void ReadXmlCore(ReadContext context)
        {
            using (context.Read("spAutoFit"))
            {
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (context.Write("spAutoFit"))
            {
            }
        }
    }
}
