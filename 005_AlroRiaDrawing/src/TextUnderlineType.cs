/*
 * Underline styles, each mapped by XmlEnum to the string that appears in XML, so a member name can
 * differ from its attribute value, as Single is written "sng". The strings, not the names, must
 * stay as they are for files to read back.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    public enum TextUnderlineType
    {
        [XmlEnum("none")] None,
        [XmlEnum("words")] Words,
        [XmlEnum("sng")] Single,
        [XmlEnum("dbl")] Double,
        [XmlEnum("heavy")] Heavy,
        [XmlEnum("dotted")] Dotted,
        [XmlEnum("dottedHeavy")] DottedHeavy,
        [XmlEnum("dash")] Dash,
        [XmlEnum("dashHeavy")] DashHeavy,
        [XmlEnum("dashLong")] DashLong,
        [XmlEnum("dashLongHeavy")] DashLongHeavy,
        [XmlEnum("dotDash")] DotDash,
        [XmlEnum("dotDashHeavy")] DotDashHeavy,
        [XmlEnum("dotDotDash")] DotDotDash,
        [XmlEnum("dotDotDashHeavy")] DotDotDashHeavy,
        [XmlEnum("wavy")] Wavy,
        [XmlEnum("wavyHeavy")] WavyHeavy,
        [XmlEnum("wavyDbl")] WavyDouble
    }
}
