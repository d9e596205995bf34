/*
 * Holds a DrawingML list style: one default paragraph-properties slot, nine per-level slots, and
 * an extension list kept for round-tripping. ReadXmlAs enters the named element in the DrawingML
 * main namespace and fills each slot from the child of the matching name. WriteXmlAs enters its
 * namespace through DrawingConstants and writes the slots back in the same order: defPPr first,
 * then lvl1pPr to lvl9pPr, then extLst.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public class TextListStyle : IOfficeXmlSerializableAs
    {
        #region Fields
        /// <summary>
        /// Backs the TextParagraphProperties property and maps to defPPr, the default that belongs
        /// to none of the nine levels.
        /// </summary>
        private TextParagraphProperties defPPr;
        /// <summary>
        /// The field names mix level and lvl prefixes, but each one is tied through its property to
        /// the element of the same number, for example level4pPr to lvl4pPr.
        /// </summary>
        private TextParagraphProperties level4pPr;
        private TextParagraphProperties level5pPr;
        private TextParagraphProperties level6pPr;
        private TextParagraphProperties level8pPr;
        private TextParagraphProperties lvl1pPr;
        private TextParagraphProperties lvl2pPr;
        private TextParagraphProperties lvl3pPr;
        private TextParagraphProperties lvl7pPr;
        private TextParagraphProperties lvl9pPr;

        /// <summary>
        /// Read and written unchanged; no property exposes it.
        /// </summary>
        private OfficeArtExtensionList _extLst;
        #endregion

        #region Properties
        /// <summary>
        /// Despite its name, this is the defPPr slot alone, not a collection of all levels.
        /// </summary>
        public TextParagraphProperties TextParagraphProperties
        {
            get { return this.defPPr; }
            set { this.defPPr = value; }
        }
        public TextParagraphProperties Level1pPr
        {
            get { return this.lvl1pPr; }
            set { this.lvl1pPr = value; }
        }
        public TextParagraphProperties Level2pPr
        {
            get { return this.lvl2pPr; }
            set { this.lvl2pPr = value; }
        }
        public TextParagraphProperties Level3pPr
        {
            get { return this.lvl3pPr; }
            set { this.lvl3pPr = value; }
        }
        public TextParagraphProperties Level4pPr
        {
            get { return this.level4pPr; }
            set { this.level4pPr = value; }
        }
        public TextParagraphProperties Level5pPr
        {
            get { return this.level5pPr; }
            set { this.level5pPr = value; }
        }
        public TextParagraphProperties Level6pPr
        {
            get { return this.level6pPr; }
            set { this.level6pPr = value; }
        }
        public TextParagraphProperties Level7pPr
        {
            get { return this.lvl7pPr; }
            set { this.lvl7pPr = value; }
        }
        public TextParagraphProperties Level8pPr
        {
            get { return this.level8pPr; }
            set { this.level8pPr = value; }
        }
        public TextParagraphProperties Level9pPr
        {
            get { return this.lvl9pPr; }
            set { this.lvl9pPr = value; }
        }

        #endregion
        #region IOfficeXmlSerializableAs Members

        /// <summary>
        /// Every slot is reassigned on each read, so nothing from an earlier read survives in a
        /// reused instance.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            // The namespace here is the literal DrawingML main URI, while WriteXmlAs uses
            // DrawingConstants.DrawingNamespace; keep the two equal, or written lists will not be
            // read back from this namespace.
            using (var reader = context.ReadAndSwitch(name, "http://schemas.openxmlformats.org/drawingml/2006/main", false))
            {
                this.TextParagraphProperties = TextParagraphProperties.ReadTextParagraphProperties("defPPr", reader);
                this.Level1pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl1pPr", reader);
                this.Level2pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl2pPr", reader);
                this.Level3pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl3pPr", reader);
                this.Level4pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl4pPr", reader);
                this.Level5pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl5pPr", reader);
                this.Level6pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl6pPr", reader);
                this.Level7pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl7pPr", reader);
                this.Level8pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl8pPr", reader);
                this.Level9pPr = TextParagraphProperties.ReadTextParagraphProperties("lvl9pPr", reader);
                this._extLst = reader.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        /// <summary>
        /// Writes the children in the same order ReadXmlAs reads them.
        /// </summary>
        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var writer = context.WriteAndSwitch(name, DrawingConstants.DrawingNamespace))
            {
                writer.WriteOptionalElementAs(this.TextParagraphProperties, "defPPr");
                writer.WriteOptionalElementAs(this.Level1pPr, "lvl1pPr");
                writer.WriteOptionalElementAs(this.Level2pPr, "lvl2pPr");
                writer.WriteOptionalElementAs(this.Level3pPr, "lvl3pPr");
                writer.WriteOptionalElementAs(this.Level4pPr, "lvl4pPr");
                writer.WriteOptionalElementAs(this.Level5pPr, "lvl5pPr");
                writer.WriteOptionalElementAs(this.Level6pPr, "lvl6pPr");
                writer.WriteOptionalElementAs(this.Level7pPr, "lvl7pPr");
                writer.WriteOptionalElementAs(this.Level8pPr, "lvl8pPr");
                writer.WriteOptionalElementAs(this.Level9pPr, "lvl9pPr");
                writer.WriteOptionalElement(this._extLst);
            }
        }

        #endregion
    }

}
