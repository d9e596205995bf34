using System.Collections.Generic;
using System.Windows.Documents;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The text of a shape or chart element ("txBody", "txPr", "rich"): body properties, an
    /// optional list style and the paragraphs. The element takes its owner's name and namespace;
    /// its children are DrawingML.
    /// </summary>
    public class TextBody : ViewModelBase, IOfficeXmlSerializableAs
    {
        private TextBodyProperties bodyPr;
        private TextListStyle lstStyle;
        private readonly List<TextParagraph> paragraphs = new List<TextParagraph>();

        public TextBody()
        {
        }

        /// <summary>
        /// A body of one paragraph holding the text.
        /// </summary>
        public TextBody(string text)
        {
            paragraphs.Add(new TextParagraph(text));
        }

        /// <summary>
        /// Created on first use, since the element is required.
        /// </summary>
        public TextBodyProperties TextBodyProperties
        {
            get
            {
                if (bodyPr == null)
                    bodyPr = new TextBodyProperties();
                return bodyPr;
            }
            set { bodyPr = value; }
        }

        public TextListStyle TextListStyle
        {
            get { return lstStyle; }
            set { lstStyle = value; }
        }

        public List<TextParagraph> Paragraphs
        {
            get { return paragraphs; }
        }

        /// <summary>
        /// The paragraphs as a new WPF document; setting one replaces the paragraphs with its
        /// paragraph blocks.
        /// </summary>
        public FlowDocument Document
        {
            get
            {
                var document = new FlowDocument();
                foreach (var p in Paragraphs)
                    document.Blocks.Add(p.Paragraph);
                return document;
            }
            set
            {
                Paragraphs.Clear();
                foreach (var block in value.Blocks)
                {
                    var p = block as Paragraph;
                    if (p != null)
                        Paragraphs.Add(TextParagraph.FromParagraph(p));
                }
                notifyPropertyChanged("Document");
            }
        }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (var c = context.Read(name))
            {
                TextBodyProperties = c.ReadElement<TextBodyProperties>();
                TextListStyle = c.ReadOptionalElementAs<TextListStyle>("lstStyle");
                Paragraphs.Clear();
                Paragraphs.AddRange(c.ReadOptionalWhile<TextParagraph>("p"));
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var c = context.WriteAndSwitch(name, DrawingConstants.DrawingNamespace))
            {
                c.WriteElement(TextBodyProperties);
                c.WriteOptionalElementAs(TextListStyle, "lstStyle");
                c.WriteElements(Paragraphs);
            }
        }
    }
}
