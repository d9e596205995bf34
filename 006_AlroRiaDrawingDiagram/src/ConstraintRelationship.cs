using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The relationship between the elements being constrainted.
    /// </summary>
    internal enum ConstraintRelationship
    {
        /// <summary>
        /// Self is 0 here but 0x800 in AxisType, so casting between them misreads.
        /// </summary>
        [XmlEnum("self")]
        Self,

        [XmlEnum("ch")]
        Child,

        [XmlEnum("des")]
        Descendant
    }
}
