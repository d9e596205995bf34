/*
 * Names the paragraph alignments, each mapped by its XmlEnum attribute to the value used in the
 * file.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    public enum TextAlignType
    {
        [XmlEnum("l")] Left,
        [XmlEnum("ctr")] Center,
        [XmlEnum("r")] Right,
        [XmlEnum("just")] Justified,
        [XmlEnum("justLow")] JustifiedLow,
        [XmlEnum("dist")] Distributed,
        [XmlEnum("thaiDist")] ThaiDistributed
    }
}
