/*
 * Lets any IOfficeXmlSerializable act as a ShapeElement by passing both ReadXmlCore and
 * WriteXmlCore straight to the wrapped item, which is fixed at construction.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Vml
{
    public class ExternalShapeElement : ShapeElement
    {
        private readonly IOfficeXmlSerializable _item;
        public ExternalShapeElement(IOfficeXmlSerializable item)
        {
            _item = item;
        }

        public IOfficeXmlSerializable Item { get { return _item; } }
        internal override void ReadXmlCore(ReadContext context)
        {
            Item.ReadXml(context);
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            Item.WriteXml(context);
        }
    }
}
