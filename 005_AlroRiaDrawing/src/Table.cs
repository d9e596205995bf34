using System.Xml.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A DrawingML table ("tbl") in a graphic frame. Its grid, rows and cells are not modelled, so
    /// the element is kept whole as read and written back unchanged.
    /// </summary>
    public class Table : IOfficeXmlSerializable
    {
        private XElement element;

        public XElement Element
        {
            get { return element; }
            set { element = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            if (context.ReaderLocalName != "tbl")
                throw new System.Xml.XmlException("Expected element tbl");
            Element = (XElement)XNode.ReadFrom(context.Reader);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            Element.WriteTo(context.Writer);
        }
    }
}
