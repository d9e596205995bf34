/*
 * Groups the two non-visual property sets of a connector shape under an "nvCxnSpPr" element.
 * Reading takes the drawing properties and then the connector properties as consecutive children.
 * Writing emits them in that same order.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public class ConnectorNonVisual : IOfficeXmlSerializable
    {
        /// <summary>
        /// Connector-specific non-visual settings; declared before cNvPr but always read and
        /// written after it.
        /// </summary>
        private NonVisualConnectorProperties cNvCxnSpPr;
        private NonVisualDrawingProperties cNvPr;
        public NonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return cNvPr;
            }
            set
            {
                cNvPr = value;
            }
        }

        public NonVisualConnectorProperties NonVisualConnectorProperties
        {
            get
            {
                return cNvCxnSpPr;
            }
            set
            {
                cNvCxnSpPr = value;
            }
        }

        #region IOfficeXmlSerializable Members

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("nvCxnSpPr"))
            {
                // ReadElement gets no name here, so the requested type decides which child is
                // expected at the reader's current position; the order of these two calls must
                // follow the document order.
                this.NonVisualDrawingProperties = c.ReadElement<NonVisualDrawingProperties>();
                this.NonVisualConnectorProperties = c.ReadElement<NonVisualConnectorProperties>();
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("nvCxnSpPr"))
            {
                c.WriteElement(this.NonVisualDrawingProperties);
                c.WriteElement(this.NonVisualConnectorProperties);
            }
        }

        #endregion
    }
}
