/*
 * Converts a DrawingML text paragraph between its XML form and WPF flow content. Reading and
 * writing handle the optional "pPr" paragraph properties first, then the runs in document order,
 * then the optional "endParaRPr", and both directions use that same order. The internal Paragraph
 * property and FromParagraph go between this model and a WPF Paragraph, carrying only the runs and
 * the text alignment.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class TextParagraph :
        IOfficeXmlSerializable
    {
        /// <summary>
        /// Read-only field, so Runs is never null, and callers add or remove runs through this one
        /// list.
        /// </summary>
        readonly List<RunBase> _runs = new List<RunBase>();
        TextCharacterProperties _endParaRPr;
        TextParagraphProperties _pPr;

        public TextParagraph()
        {
        }
        /// <summary>
        /// Makes a paragraph with exactly one regular run holding the given text.
        /// </summary>
        public TextParagraph(string text)
        {
            Runs.Add(new RegularTextRun(text));
        }

        /// <summary>
        /// Character properties from "endParaRPr", or null when that element was absent. Only the
        /// XML read and write use it; the WPF conversion does not.
        /// </summary>
        public TextCharacterProperties EndProperties
        {
            get { return _endParaRPr; }
            set { _endParaRPr = value; }
        }

        public TextParagraphProperties TextParagraphProperties
        {
            get { return _pPr; }
            set { _pPr = value; }
        }

        public List<RunBase> Runs
        {
            get { return _runs; }
        }

        /// <summary>
        /// Builds a new WPF Paragraph on each get, so changes made to the returned object do not
        /// flow back into this model.
        /// </summary>
        internal Paragraph Paragraph
        {
            get
            {
                var p = new Paragraph();
                // Sets a zero margin so the WPF default block margin adds no space around the
                // paragraph.
                p.Margin = new System.Windows.Thickness(0);
                if (TextParagraphProperties != null)
                {
                    // Only alignment becomes a setter at present, so this copies at most the text
                    // alignment.
                    foreach (var setter in TextParagraphProperties.GetAllSetters())
                        p.SetValue(setter.Property, setter.Value);
                }
                foreach (var inline in Runs)
                    p.Inlines.Add(inline is TextLineBreak ? (Inline)new LineBreak() : inline.Inline);
                return p;
            }
        }

        /// <summary>
        /// Each WPF inline becomes a run through RunBase.FromInline. Properties are always created,
        /// and the switch covers the four WPF alignments, so the result always has an Alignment.
        /// </summary>
        internal static TextParagraph FromParagraph(Paragraph paragraph)
        {
            var r = new TextParagraph();
            foreach (var inline in paragraph.Inlines)
            {
                r.Runs.Add(RunBase.FromInline(inline));
            }
            r.TextParagraphProperties = new TextParagraphProperties();
            switch (paragraph.TextAlignment)
            {
                case System.Windows.TextAlignment.Center:
                    r.TextParagraphProperties.Alignment = TextAlignType.Center;
                    break;
                case System.Windows.TextAlignment.Left:
                    r.TextParagraphProperties.Alignment = TextAlignType.Left;
                    break;
                case System.Windows.TextAlignment.Right:
                    r.TextParagraphProperties.Alignment = TextAlignType.Right;
                    break;
                case System.Windows.TextAlignment.Justify:
                    r.TextParagraphProperties.Alignment = TextAlignType.Justified;
                    break;
            }
            return r;
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("p"))
            {
                TextParagraphProperties = c.ReadOptionalElementAs<TextParagraphProperties>("pPr");
                RunBase run = null;
                // Reads runs in a loop until ReadTextRun meets an element that is not "r", "br" or
                // "fld". That element is left for the "endParaRPr" read that follows.
                while ((run = ReadTextRun(c)) != null)
                    Runs.Add(run);
                EndProperties = c.ReadOptionalElementAs<TextCharacterProperties>("endParaRPr");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("p"))
            {
                c.WriteOptionalElementAs(TextParagraphProperties, "pPr");
                foreach (var r in Runs)
                    c.WriteElement(r);
                c.WriteOptionalElementAs(EndProperties, "endParaRPr");
            }
        }

        /// <summary>
        /// Picks the run type from the current element name and lets that run read its own element.
        /// It returns null for any other name and reads nothing, which ends the loop in ReadXml.
        /// </summary>
        static RunBase ReadTextRun(ReadContext c)
        {
            switch (c.ReaderLocalName)
            {
                case "r":
                    var r = new RegularTextRun();
                    r.ReadXmlCore(c);
                    return r;
                case "br":
                    var b = new TextLineBreak();
                    b.ReadXmlCore(c);
                    return b;
                case "fld":
                    var f = new TextField();
                    f.ReadXmlCore(c);
                    return f;
            }
            return null;
        }
    }
}
