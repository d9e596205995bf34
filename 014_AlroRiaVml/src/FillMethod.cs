using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// How the colors of a gradient fill are blended.
    /// </summary>
    public enum FillMethod
    {
        [XmlEnum("none")]
        None,
        [XmlEnum("linear")]
        Linear,
        [XmlEnum("sigma")]
        Sigma,
        [XmlEnum("any")]
        Any,
        [XmlEnum("linear sigma")]
        LinearSigma
    }
}
