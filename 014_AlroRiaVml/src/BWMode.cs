/*
 * Each member carries the exact attribute text through XmlEnum, so XmlSerializer reads and writes
 * those strings instead of the member names.
 */
using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// How a shape is shown in black-and-white modes.
    /// </summary>
    public enum BWMode
    {
        [XmlEnum("color")]
        Color,
        [XmlEnum("auto")]
        Auto,
        [XmlEnum("grayScale")]
        GrayScale,
        /// <summary>
        /// The text uses a lowercase s, unlike grayScale above; each value is matched as written,
        /// so both spellings must stay as they are.
        /// </summary>
        [XmlEnum("lightGrayscale")]
        LightGrayscale,
        [XmlEnum("inverseGray")]
        InverseGray,
        [XmlEnum("grayOutline")]
        GrayOutline,
        [XmlEnum("highContrast")]
        HighContrast,
        [XmlEnum("black")]
        Black,
        [XmlEnum("white")]
        White,
        [XmlEnum("hide")]
        Hide,
        [XmlEnum("undrawn")]
        Undrawn,
        [XmlEnum("blackTextAndLines")]
        BlackTextAndLines
    }
}
