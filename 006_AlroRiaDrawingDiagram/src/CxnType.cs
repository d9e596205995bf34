/*
 * Connection types between elements, serialized by their XmlEnum name.
 */
using System;
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// Connection Type
    /// </summary>
    internal enum CxnType
    {
        /// <summary>
        /// Pinned to 0, so the three members after it become 1, 2 and 3.
        /// </summary>
        [XmlEnum("parOf")]
        ParendOf = 0,

        [XmlEnum("presOf")]
        PresentationOf,

        [XmlEnum("presParOf")]
        PresentationParentOf,

        [XmlEnum("unknownRelationship")]
        UnknownRelationship
    }
}
