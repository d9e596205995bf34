/*
 * Reads and writes a connector's "cNvCxnSpPr" element: optional locks, then the start and end
 * connections, then an extension list. Reading takes the children in the same order that WriteXml
 * emits them, so the two methods must keep the same sequence.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The connector part of a connector's non-visual properties ("cNvCxnSpPr"): its locks and the
    /// shapes its two ends are attached to.
    /// </summary>
    public class NonVisualConnectorProperties : IOfficeXmlSerializable
    {
        private ConnectorLocking cxnSpLocks;
        private Connection stCxn;
        private Connection endCxn;
        /// <summary>
        /// Held only so that the extensions are written back. No property exposes it.
        /// </summary>
        private OfficeArtExtensionList extLst;

        public ConnectorLocking Locking { get { return cxnSpLocks; } set { cxnSpLocks = value; } }
        public Connection StartConnection { get { return stCxn; } set { stCxn = value; } }
        public Connection EndConnection { get { return endCxn; } set { endCxn = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("cNvCxnSpPr"))
            {
                // Only the locks are looked up with the drawing namespace prepended to the name.
                // The connections and extLst are read by their bare names.
                Locking = c.ReadOptionalElement<ConnectorLocking>(DrawingConstants.DrawingNamespace + "cxnSpLocks");
                StartConnection = c.ReadOptionalElementAs<Connection>("stCxn");
                EndConnection = c.ReadOptionalElementAs<Connection>("endCxn");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            // Children written through c go out under the drawing namespace passed here, as with
            // cNvPr.
            using (WriteContext c = context.WriteAndSwitch("cNvCxnSpPr", DrawingConstants.DrawingNamespace))
            {
                c.WriteOptionalElement(Locking);
                c.WriteOptionalElementAs(StartConnection, "stCxn");
                c.WriteOptionalElementAs(EndConnection, "endCxn");
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
