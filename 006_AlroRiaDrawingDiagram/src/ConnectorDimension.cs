/*
 * Connector dimensions. C# names cannot begin with a digit, so _1D and _2D stand for the XML
 * strings 1D and 2D.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ConnectorDimension
    {
        [XmlEnum("1D")]
        _1D,

        [XmlEnum("2D")]
        _2D,

        [XmlEnum("cust")]
        Cust
    }
}
