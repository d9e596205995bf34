#region Using
using System.Collections.Generic;
using System.Xml.Linq;
using AlroRia.Core.Serialization;
#endregion

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// Reads the child elements of a layout definition node.
    /// </summary>
    internal static class ReaderHelper
    {
        /// <summary>
        /// Reads every child element left in the context: a layoutNode as a LayoutNode, any other
        /// element kept whole so that it is written back unchanged.
        /// </summary>
        public static List<IOfficeXmlSerializable> ReadItems(ReadContext context)
        {
            var items = new List<IOfficeXmlSerializable>();
            string name;
            while ((name = context.ReaderLocalName) != null)
            {
                if (name == "layoutNode")
                    items.Add(context.ReadElement<LayoutNode>());
                else
                    items.Add(new ElementItem((XElement)XNode.ReadFrom(context.Reader)));
            }
            return items;
        }
    }
}
