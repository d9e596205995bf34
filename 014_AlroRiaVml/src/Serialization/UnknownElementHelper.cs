using System.Xml.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Vml.Serialization
{
    /// <summary>
    /// Keeps an element this model does not interpret, such as the rich text inside a text box,
    /// whole as it was read, so that it is written back unchanged.
    /// </summary>
    internal static class UnknownElementHelper
    {
        /// <summary>
        /// Takes the element the reader is on, with its content, and moves past it.
        /// </summary>
        public static IOfficeXmlSerializable Read(ReadContext context)
        {
            var element = new UnknownElement();
            element.ReadXml(context);
            return element;
        }

        class UnknownElement : IOfficeXmlSerializable
        {
            XElement _element;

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
}
