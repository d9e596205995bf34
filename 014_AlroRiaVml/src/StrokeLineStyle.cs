using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Single or compound line of a stroke.
    /// </summary>
    public enum StrokeLineStyle
    {
        [XmlEnum("single")]
        Single,
        [XmlEnum("thinThin")]
        ThinThin,
        [XmlEnum("thinThick")]
        ThinThick,
        [XmlEnum("thickThin")]
        ThickThin,
        [XmlEnum("thickBetweenThin")]
        ThickBetweenThin
    }
}
