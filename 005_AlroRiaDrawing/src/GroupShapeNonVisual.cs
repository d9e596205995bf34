using System.Xml.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The non-visual part of a group ("nvGrpSpPr"): the drawing properties, then the group
    /// properties ("cNvGrpSpPr"), whose locks are not modelled and are kept whole.
    /// </summary>
    public class GroupShapeNonVisual : IOfficeXmlSerializable
    {
        private NonVisualDrawingProperties cNvPr;
        private XElement cNvGrpSpPr;

        public NonVisualDrawingProperties NonVisualDrawingProperties
        {
            get { return cNvPr; }
            set { cNvPr = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("nvGrpSpPr"))
            {
                NonVisualDrawingProperties = c.ReadElement<NonVisualDrawingProperties>();
                if (c.ReaderLocalName == "cNvGrpSpPr")
                    cNvGrpSpPr = (XElement)XNode.ReadFrom(c.Reader);
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("nvGrpSpPr"))
            {
                c.WriteElement(NonVisualDrawingProperties);
                if (cNvGrpSpPr != null)
                    cNvGrpSpPr.WriteTo(c.Writer);
                else
                    using (c.Write("cNvGrpSpPr")) { }
            }
        }
    }
}
