/*
 * Bend-point choices. XmlSerializer writes each member as the string in its XmlEnum.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum BendPoint
    {
        [XmlEnum("beg")]
        Beg,

        [XmlEnum("def")]
        Def,

        [XmlEnum("end")]
        End
    }
}
