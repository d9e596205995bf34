/*
 * Eleven connector attachment points, each serialized by its XmlEnum string. Auto is first, so it
 * has value 0 and is the default for an unassigned field.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ConnectorPoint
    {
        [XmlEnum("auto")]
        Auto,

        [XmlEnum("bCtr")]
        BCtr,

        [XmlEnum("ctr")]
        Ctr,

        [XmlEnum("midL")]
        MidL,

        [XmlEnum("midR")]
        MidR,

        [XmlEnum("tCtr")]
        TCtr,

        [XmlEnum("bL")]
        BL,

        [XmlEnum("bR")]
        BR,

        [XmlEnum("tL")]
        TL,

        [XmlEnum("tR")]
        TR,

        [XmlEnum("radial")]
        Radial
    }
}
