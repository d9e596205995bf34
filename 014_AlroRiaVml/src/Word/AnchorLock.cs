using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Word
{
    /// <summary>
    /// Locks the anchor of a shape in a word-processing document; an empty element.
    /// </summary>
    public class AnchorLock : ShapeElement
    {
        internal const string xmlName = "anchorlock";

        internal override void ReadXmlCore(ReadContext context)
        {
            context.Read(VmlConstants.WordNamespace + xmlName).Dispose();
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            context.Write(VmlConstants.WordNamespace + xmlName).Dispose();
        }
    }
}
