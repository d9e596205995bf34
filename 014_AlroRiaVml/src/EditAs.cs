using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Kind of diagram a group or background is edited as.
    /// </summary>
    public enum EditAs
    {
        [XmlEnum("canvas")]
        Canvas,
        [XmlEnum("orgchart")]
        OrgChart,
        [XmlEnum("radial")]
        Radial,
        [XmlEnum("cycle")]
        Cycle,
        [XmlEnum("stacked")]
        Stacked,
        [XmlEnum("venn")]
        Venn,
        [XmlEnum("bullseye")]
        Bullseye
    }
}
