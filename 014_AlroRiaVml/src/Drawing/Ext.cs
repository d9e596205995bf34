using System.Xml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// How an application may handle the element (the v:ext attribute).
    /// </summary>
    public enum Ext
    {
        [XmlEnum("view")]
        View,
        [XmlEnum("edit")]
        Edit,
        [XmlEnum("backwardCompatible")]
        BackwardCompatible
    }
}
