using System.Xml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// Kind of a connection rule.
    /// </summary>
    internal enum RuleType
    {
        [XmlEnum("arc")]
        Arc,
        [XmlEnum("callout")]
        Callout,
        [XmlEnum("connector")]
        Connector,
        [XmlEnum("align")]
        Align
    }
}
