/*
 * Connector routing styles serialized as stra, bend, curve or longCurve. Stra is the default 0.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ConnectorRouting
    {
        [XmlEnum("stra")]
        Stra,

        [XmlEnum("bend")]
        Bend,

        [XmlEnum("curve")]
        Curve,

        [XmlEnum("longCurve")]
        LongCurve
    }
}
