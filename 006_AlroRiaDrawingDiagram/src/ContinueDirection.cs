/*
 * Continue direction, serialized as revDir or sameDir. RevDir is the default 0.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ContinueDirection
    {
        [XmlEnum("revDir")]
        RevDir,

        [XmlEnum("sameDir")]
        SameDir
    }
}
