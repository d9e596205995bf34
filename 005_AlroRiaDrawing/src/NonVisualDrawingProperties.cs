/*
 * Copies the "cNvPr" attributes and children between XML and properties. Reading fills missing
 * attributes with defaults (id 0, name empty, hidden false) and leaves descr and title null.
 * Writing always emits id and name, but emits descr, title and hidden only when they are set or
 * differ from the default. A file without a hidden attribute therefore still has none after a
 * round trip. The two hyperlinks and the extension list follow as child elements, in the same
 * order on both sides.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The identity of a drawing object ("cNvPr"): its id, unique in the drawing, its name, a
    /// description and title for accessibility, whether it is hidden, and its links. The element
    /// takes its owner's namespace; its children are DrawingML.
    /// </summary>
    public class NonVisualDrawingProperties : IOfficeXmlSerializable
    {
        private uint id;
        private string name;
        private string descr;
        private bool hidden;
        private string title;
        private Hyperlink hlinkClick;
        private Hyperlink hlinkHover;
        /// <summary>
        /// Not exposed as a property. It is kept as read and written back unchanged.
        /// </summary>
        private OfficeArtExtensionList extLst;

        public uint Id { get { return id; } set { id = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Description { get { return descr; } set { descr = value; } }
        public bool Hidden { get { return hidden; } set { hidden = value; } }
        public string Title { get { return title; } set { title = value; } }
        public Hyperlink HyperlinkClick { get { return hlinkClick; } set { hlinkClick = value; } }
        public Hyperlink HyperlinkHover { get { return hlinkHover; } set { hlinkHover = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("cNvPr"))
            {
                // A missing id reads as 0. Since id is a uint, a negative value is never held
                // here.
                Id = c.GetOptionalUInteger("id", 0);
                Name = c.GetOptionalString("name", "");
                Description = c.GetOptionalString("descr");
                Hidden = c.GetOptionalBoolean("hidden", false);
                Title = c.GetOptionalString("title");
                HyperlinkClick = c.ReadOptionalElementAs<Hyperlink>("hlinkClick");
                HyperlinkHover = c.ReadOptionalElementAs<Hyperlink>("hlinkHover");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.WriteAndSwitch("cNvPr", DrawingConstants.DrawingNamespace))
            {
                c.SetInteger("id", Id);
                // The name attribute is always present in output: a null Name is written as an
                // empty string.
                c.SetString("name", Name ?? "");
                c.SetOptionalString("descr", Description);
                // The hidden attribute is written only when Hidden is true.
                c.SetOptionalBoolean("hidden", Hidden, false);
                c.SetOptionalString("title", Title);
                c.WriteOptionalElementAs(HyperlinkClick, "hlinkClick");
                c.WriteOptionalElementAs(HyperlinkHover, "hlinkHover");
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
