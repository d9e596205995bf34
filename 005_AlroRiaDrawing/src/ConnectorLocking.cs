/*
 * Adds an optional extension list to the shared lock flags and serializes both as a "cxnSpLocks"
 * element in the drawing namespace. Reading fills the ten boolean flags from attributes through
 * the base Locking helper and then reads the optional "extLst" child. Writing keeps the same
 * order, attributes first and child after.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Specifies Locking Properties for a Connector.
    /// </summary>
    public class ConnectorLocking : Locking, IOfficeXmlSerializable
    {
        private OfficeArtExtensionList extLst;
        public OfficeArtExtensionList Extension
        {
            get
            {
                return extLst;
            }
            set
            {
                extLst = value;
            }
        }

        #region IOfficeXmlSerializable Members

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            // Unlike the plain element names used by the other classes here, this name is prefixed
            // with DrawingConstants.DrawingNamespace.
            using (ReadContext c = context.Read(DrawingConstants.DrawingNamespace + "cxnSpLocks"))
            {
                ReadAttributes(c);
                Extension = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write(DrawingConstants.DrawingNamespace + "cxnSpLocks"))
            {
                WriteAttributes(c);
                c.WriteOptionalElement(Extension);
            }
        }

        #endregion
    }
}
