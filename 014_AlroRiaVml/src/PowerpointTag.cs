using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// A presentation tag of a shape. This model does not interpret it: the element is kept whole as read and
    /// written back unchanged.
    /// </summary>
    public class PowerpointTag : ShapeElement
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
