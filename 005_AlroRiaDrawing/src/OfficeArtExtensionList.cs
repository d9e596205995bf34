using System.Xml.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// An "extLst" of extensions from later versions. Their content is not modelled, so the
    /// element is kept whole as read and written back unchanged.
    /// </summary>
    public class OfficeArtExtensionList : IOfficeXmlSerializable
    {
        private XElement element;

        public XElement Element
        {
            get { return element; }
            set { element = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            if (context.ReaderLocalName != "extLst")
                throw new System.Xml.XmlException("Expected element extLst");
            Element = (XElement)XNode.ReadFrom(context.Reader);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            if (Element == null)
                using (context.Write("extLst")) { }
            else
                Element.WriteTo(context.Writer);
        }
    }
}
