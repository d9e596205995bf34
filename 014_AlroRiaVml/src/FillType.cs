using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Kind of a fill; the stroke and the office fill use the same names.
    /// </summary>
    public enum FillType
    {
        [XmlEnum("solid")]
        Solid,
        [XmlEnum("gradient")]
        Gradient,
        [XmlEnum("gradientRadial")]
        GradientRadial,
        [XmlEnum("tile")]
        Tile,
        [XmlEnum("pattern")]
        Pattern,
        [XmlEnum("frame")]
        Frame,
        [XmlEnum("gradientCenter")]
        GradientCenter,
        [XmlEnum("gradientUnscaled")]
        GradientUnscaled,
        [XmlEnum("background")]
        Background
    }
}
