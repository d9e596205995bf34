/*
 * Breakpoint choices, each serialized through XmlSerializer as its XmlEnum string.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum Breakpoint
    {
        [XmlEnum("endCnv")]
        EndCnv,

        [XmlEnum("bal")]
        Bal,

        [XmlEnum("fixed")]
        Fixed
    }
}
