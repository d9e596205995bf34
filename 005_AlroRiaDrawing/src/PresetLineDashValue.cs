/*
 * Each member carries its val spelling through XmlEnum. Solid is the first member, so it is also
 * the value of a new PresetLineDashProperties whose field was never set.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The preset dash patterns of a line.
    /// </summary>
    public enum PresetLineDashValue
    {
        [XmlEnum("solid")] Solid,
        [XmlEnum("dot")] Dot,
        [XmlEnum("dash")] Dash,
        [XmlEnum("lgDash")] LargeDash,
        [XmlEnum("dashDot")] DashDot,
        [XmlEnum("lgDashDot")] LargeDashDot,
        [XmlEnum("lgDashDotDot")] LargeDashDotDot,
        [XmlEnum("sysDash")] SysDash,
        [XmlEnum("sysDot")] SysDot,
        [XmlEnum("sysDashDot")] SysDashDot,
        [XmlEnum("sysDashDotDot")] SysDashDotDot
    }
}
