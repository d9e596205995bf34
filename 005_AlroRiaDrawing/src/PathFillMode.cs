using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// How a path of a custom geometry is filled.
    /// </summary>
    public enum PathFillMode
    {
        [XmlEnum("none")] None,
        [XmlEnum("norm")] Normal,
        [XmlEnum("lighten")] Lighten,
        [XmlEnum("lightenLess")] LightenLess,
        [XmlEnum("darken")] Darken,
        [XmlEnum("darkenLess")] DarkenLess
    }
}
