using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Recoloring information of a picture. This model does not interpret it: the element is kept whole as read and
    /// written back unchanged.
    /// </summary>
    public class ReColorInfo : ShapeElement
    {
        private IOfficeXmlSerializable _element;

        internal override void ReadXmlCore(ReadContext context)
        {
            _element = UnknownElementHelper.Read(context);
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            context.WriteElement(_element);
        }
    }
}
