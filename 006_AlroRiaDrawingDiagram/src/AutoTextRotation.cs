/*
 * Text-rotation choices, each read and written by XmlSerializer as its short XmlEnum string.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum AutoTextRotation
    {
        [XmlEnum("none")]
        None,

        [XmlEnum("upr")]
        Upr,

        [XmlEnum("grav")]
        Grav
    }
}
