/*
 * Holds one text run and its optional character properties. It reads and writes the run as an r
 * element, with rPr before t. It turns the run into a WPF Run whose formatting comes from the
 * properties object.
 */
using System.Windows.Documents;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A run of text ("r") with its optional character properties.
    /// </summary>
    public class RegularTextRun : RunBase
    {
        private TextCharacterProperties rPr;
        private string t;

        public RegularTextRun()
        {
        }

        public RegularTextRun(string text)
        {
            t = text;
        }

        public TextCharacterProperties CharacterProperties
        {
            get { return rPr; }
            set { rPr = value; }
        }

        public string Text
        {
            get { return t; }
            set { t = value; }
        }

        internal override Inline Inline
        {
            get
            {
                // Each read builds a new Run, so edits made to the returned inline are not carried
                // back into this object.
                var run = new Run(Text);
                if (CharacterProperties != null)
                    CharacterProperties.ApplyTo(run);
                return run;
            }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("r"))
            {
                CharacterProperties = c.ReadOptionalElementAs<TextCharacterProperties>("rPr");
                // The t element is read after the optional rPr, which is the same order
                // WriteXmlCore writes them.
                Text = c.ReadElementString("t");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("r"))
            {
                c.WriteOptionalElementAs(CharacterProperties, "rPr");
                // A null Text is written as an empty t element, so the required element is always
                // present.
                c.WriteElementString("t", Text ?? "");
            }
        }
    }
}
