/*
 * Models a text field run stored as an "fld" element with optional id and type attributes,
 * character and paragraph property children and a "t" text child. ReadXmlCore and WriteXmlCore map
 * these members to and from XML, each inside a using scope opened on the element.
 */
using AlroRia.Core.Serialization;
namespace AlroRia.Drawing {
    public class TextField : RunBase {
        private string id;
        private TextParagraphProperties pPr;
        private TextCharacterProperties rPr;
        private string t;
        private string type;
        public string Text { get => t; set => t = value; }
        public TextParagraphProperties TextParagraphProperties { get => pPr; set => pPr = value; }
        public TextCharacterProperties TextCharacterProperties { get => rPr; set => rPr = value; }
        public string Id { get => id; set => id = value; }
        public string Type { get => type; set => type = value; }
        internal override void ReadXmlCore(ReadContext context) {
            // Attributes are read before the children, and the children in the order rPr, pPr, t.
            using (var r = context.Read("fld")) {
                id = r.GetOptionalString(nameof(id));
                type = r.GetOptionalString(nameof(type));
                TextCharacterProperties = r.ReadOptionalElementAs<TextCharacterProperties>("rPr");
                TextParagraphProperties = r.ReadOptionalElementAs<TextParagraphProperties>("pPr");
                Text = r.ReadOptionalElementString("t");
            }
        }
        internal override void WriteXmlCore(WriteContext context) {
            // Uses the same order as ReadXmlCore, so a read followed by a write keeps attributes
            // and children in one layout.
            using (var w = context.Write("fld")) {
                w.SetOptionalString(nameof(id), id);
                w.SetOptionalString(nameof(type), type);
                w.WriteOptionalElementAs(TextCharacterProperties, "rPr");
                w.WriteOptionalElementAs(TextParagraphProperties, "pPr");
                w.WriteOptionalElementString("t", Text);
            }
        }
    }
}
