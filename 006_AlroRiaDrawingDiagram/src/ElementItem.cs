#region Using
using System.Xml.Linq;
using AlroRia.Core.Serialization;
#endregion

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// A layout element that has no class of its own, kept as it was read.
    /// </summary>
    internal class ElementItem : IOfficeXmlSerializable
    {
        private XElement _element;

        public ElementItem(XElement element)
        {
            _element = element;
        }

        public void ReadXml(ReadContext context)
        {
            _element = (XElement)XNode.ReadFrom(context.Reader);
        }

        public void WriteXml(WriteContext context)
        {
            _element.WriteTo(context.Writer);
        }
    }
}
