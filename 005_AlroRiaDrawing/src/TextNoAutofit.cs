/*
 * Serializes the no-autofit choice of a text body as an empty noAutofit element, with nothing to
 * read or write inside it.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    internal class TextNoAutofit : TextAutofit
    {
        internal override void ReadXmlCore(ReadContext context)
        {
            using (var reader = context.Read("noAutofit"))
            {
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var writer = context.Write("noAutofit"))
            {
            }
        }

    }
}
