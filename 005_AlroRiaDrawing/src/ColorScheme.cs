/*
 * Holds a theme's twelve colours in one array, with the named properties each reading and writing
 * a fixed slot. ReadXml and WriteXml walk the names table, so slot i, the element names[i] and the
 * property for that slot always line up. GetColorBase maps a scheme colour value to one of these
 * slots. GetColor then resolves that colour by passing this scheme to ToColor.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The twelve colours of a theme ("clrScheme"): two dark and two light colours, six accents and
    /// the two hyperlink colours, each wrapped in an element of its own name.
    /// </summary>
    public class ColorScheme : IOfficeXmlSerializable
    {
        /// <summary>
        /// The index of each name must match the colors slot used by its property. Reordering this
        /// table swaps colours on read and write.
        /// </summary>
        static readonly string[] names = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };

        /// <summary>
        /// A scheme built with the public constructor starts with all twelve slots null. WriteXml
        /// calls into every slot, so all twelve must be filled before writing.
        /// </summary>
        readonly ColorBase[] colors = new ColorBase[12];
        string name;
        OfficeArtExtensionList extLst;

        /// <summary>
        /// A new copy of the Office theme's scheme, used when no other scheme is at hand.
        /// </summary>
        public static ColorScheme Office
        {
            // The arguments are 0xRRGGBB values in the same order as names, so 0x1F497D is dk2 and
            // 0x0000FF is hlink.
            get { return new ColorScheme("Office", 0x000000, 0xFFFFFF, 0x1F497D, 0xEEECE1, 0x4F81BD, 0xC0504D, 0x9BBB59, 0x8064A2, 0x4BACC6, 0xF79646, 0x0000FF, 0x800080); }
        }

        public ColorScheme()
        {
        }

        ColorScheme(string name, params int[] rgb)
        {
            this.name = name;
            // Each shift moves a colour byte to the bottom, and the byte cast keeps only its low 8
            // bits. For example, 0x4F81BD gives R 0x4F (79), G 0x81 (129) and B 0xBD (189).
            // Passing fewer than twelve values leaves the later slots null.
            for (int i = 0; i < rgb.Length; i++)
                colors[i] = new SRgbColor(Color.FromRgb((byte)(rgb[i] >> 16), (byte)(rgb[i] >> 8), (byte)rgb[i]));
        }

        public string Name { get { return name; } set { name = value; } }
        public ColorBase Dark1 { get { return colors[0]; } set { colors[0] = value; } }
        public ColorBase Light1 { get { return colors[1]; } set { colors[1] = value; } }
        public ColorBase Dark2 { get { return colors[2]; } set { colors[2] = value; } }
        public ColorBase Light2 { get { return colors[3]; } set { colors[3] = value; } }
        public ColorBase Accent1 { get { return colors[4]; } set { colors[4] = value; } }
        public ColorBase Accent2 { get { return colors[5]; } set { colors[5] = value; } }
        public ColorBase Accent3 { get { return colors[6]; } set { colors[6] = value; } }
        public ColorBase Accent4 { get { return colors[7]; } set { colors[7] = value; } }
        public ColorBase Accent5 { get { return colors[8]; } set { colors[8] = value; } }
        public ColorBase Accent6 { get { return colors[9]; } set { colors[9] = value; } }
        public ColorBase Hyperlink { get { return colors[10]; } set { colors[10] = value; } }
        public ColorBase FollowedHyperlink { get { return colors[11]; } set { colors[11] = value; } }

        /// <summary>
        /// The scheme colour a value names. The mapped names take the usual mapping (bg1 is lt1,
        /// tx1 is dk1); the placeholder colour has no colour of its own here and gives dk1.
        /// </summary>
        public ColorBase GetColorBase(SchemeColorValue value)
        {
            // The default branch covers Dark1, Text1, PlaceholderColor and any value not listed. A
            // SchemeColorValue member missing from this switch therefore resolves to Dark1 rather
            // than failing.
            switch (value)
            {
                case SchemeColorValue.Background1:
                case SchemeColorValue.Light1: return Light1;
                case SchemeColorValue.Background2:
                case SchemeColorValue.Light2: return Light2;
                case SchemeColorValue.Text2:
                case SchemeColorValue.Dark2: return Dark2;
                case SchemeColorValue.Accent1: return Accent1;
                case SchemeColorValue.Accent2: return Accent2;
                case SchemeColorValue.Accent3: return Accent3;
                case SchemeColorValue.Accent4: return Accent4;
                case SchemeColorValue.Accent5: return Accent5;
                case SchemeColorValue.Accent6: return Accent6;
                case SchemeColorValue.Hyperlink: return Hyperlink;
                case SchemeColorValue.FollowedHyperlink: return FollowedHyperlink;
                default: return Dark1;
            }
        }

        public Color GetColor(SchemeColorValue value)
        {
            // This scheme is handed to ToColor, so the stored colour is resolved in the context of
            // this scheme.
            return GetColorBase(value).ToColor(this);
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("clrScheme"))
            {
                Name = c.GetString("name");
                // The colour elements are read in names order, the same order WriteXml emits them.
                for (int i = 0; i < names.Length; i++)
                    colors[i] = ColorBase.ReadOptionalColorAs(names[i], c);
                // The extension list is kept so that WriteXml can put it back after the twelve
                // colours.
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("clrScheme"))
            {
                c.SetString("name", Name);
                // Each slot writes itself under its own element name, in the order it was read.
                for (int i = 0; i < names.Length; i++)
                    colors[i].WriteXmlAs(c, names[i]);
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
