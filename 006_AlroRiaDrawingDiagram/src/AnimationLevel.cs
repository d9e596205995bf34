using System.Linq;
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// Theitem that the build list is built from.
    /// </summary>
    internal enum AnimationLevel
    {
        /// <summary>
        /// None is first, so it is the zero value of this type.
        /// </summary>
        [XmlEnum("none")]
        None,

        [XmlEnum("lvl")]
        ByLevel,

        [XmlEnum("ctr")]
        FromCenter
    }
}
