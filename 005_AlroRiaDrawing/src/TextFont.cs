using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A font given by its typeface, with the panose, pitch family and character set that help
    /// find a substitute. The typeface may name a theme font, such as "+mn-lt".
    /// </summary>
    public class TextFont : IOfficeXmlSerializableAs
    {
        private string typeface;
        private string panose;
        private int? pitchFamily;
        private int? charset;

        public string Typeface { get { return typeface; } set { typeface = value; } }
        public string Panose { get { return panose; } set { panose = value; } }
        public int? PitchFamily { get { return pitchFamily; } set { pitchFamily = value; } }
        public int? Charset { get { return charset; } set { charset = value; } }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (var c = context.Read(name))
            {
                Typeface = c.GetString("typeface");
                Panose = c.GetOptionalString("panose");
                PitchFamily = c.GetOptionalInteger("pitchFamily");
                Charset = c.GetOptionalInteger("charset");
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var c = context.Write(name))
            {
                c.SetString("typeface", Typeface ?? "");
                c.SetOptionalString("panose", Panose);
                c.SetOptionalInteger("pitchFamily", PitchFamily);
                c.SetOptionalInteger("charset", Charset);
            }
        }

        /// <summary>
        /// Reads the named font element, which must come next, as a WPF family. An empty typeface,
        /// as theme fonts have for unused scripts, gives null.
        /// </summary>
        internal static FontFamily ReadFontfamily(string name, ReadContext context)
        {
            var font = context.ReadElementAs<TextFont>(name);
            return string.IsNullOrEmpty(font.Typeface) ? null : new FontFamily(font.Typeface);
        }

        internal static FontFamily ReadOptionalFontFamily(string name, ReadContext context)
        {
            return context.ReaderLocalName == name ? ReadFontfamily(name, context) : null;
        }

        /// <summary>
        /// Writes the family under the given name; null writes an empty typeface.
        /// </summary>
        internal static void WriteFontFamily(FontFamily family, string name, WriteContext context)
        {
            context.WriteElementAs(new TextFont { Typeface = family == null ? "" : family.Source }, name);
        }

        internal static void WriteOptionalFontFamily(FontFamily family, string name, WriteContext context)
        {
            if (family != null)
                WriteFontFamily(family, name, context);
        }
    }
}
