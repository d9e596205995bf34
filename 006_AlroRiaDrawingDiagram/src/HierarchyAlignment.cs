/*
 * Sixteen hierarchy alignments in four groups of four, one group for each leading side t, b, l and
 * r, each serialized by its XmlEnum string.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum HierarchyAlignment
    {
        /// <summary>
        /// TL is first and thus 0, the default. RCtrDes, the last member, is 15.
        /// </summary>
        [XmlEnum("tL")]
        TL,

        [XmlEnum("tR")]
        TR,

        [XmlEnum("tCtrCh")]
        TCtrCh,

        [XmlEnum("tCtrDes")]
        TCtrDes,

        [XmlEnum("bL")]
        BL,

        [XmlEnum("bR")]
        BR,

        [XmlEnum("bCtrCh")]
        BCtrCh,

        [XmlEnum("bCtrDes")]
        BCtrDes,

        [XmlEnum("lT")]
        LT,

        [XmlEnum("lB")]
        LB,

        [XmlEnum("lCtrCh")]
        LCtrCh,

        [XmlEnum("lCtrDes")]
        LCtrDes,

        [XmlEnum("rT")]
        RT,

        [XmlEnum("rB")]
        RB,

        [XmlEnum("rCtrCh")]
        RCtrCh,

        [XmlEnum("rCtrDes")]
        RCtrDes
    }
}
