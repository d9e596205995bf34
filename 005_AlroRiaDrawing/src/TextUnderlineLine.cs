/*
 * Handles the underline line setting. Only the "uLnTx" form is handled; the static reader throws
 * NotSupportedException on "uLn". The outer class writes no element of its own. It passes writing
 * to the wrapped TextUnderlineLineFollowText, which reads and writes the empty "uLnTx" element.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class TextUnderlineLine :
        IOfficeXmlSerializable
    {
        TextUnderlineLineFollowText uLnTx;

        public TextUnderlineLineFollowText TextUnderlineLineFollowText
        {
            get { return uLnTx; } set { uLnTx = value; }
        }

        /// <summary>
        /// Reading goes through ReadTextUnderlineLine instead, so this direct read always throws.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            throw new System.NotSupportedException();
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            // Without a follow-text value there is nothing this class can write, so it throws
            // NotSupportedException.
            if (TextUnderlineLineFollowText != null)
            {
                context.WriteElement(TextUnderlineLineFollowText);
            }
            else
                throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns null for any other element name and reads nothing, so the underline line is
        /// optional at this position.
        /// </summary>
        internal static TextUnderlineLine ReadTextUnderlineLine(ReadContext cc)
        {
            switch (cc.ReaderLocalName)
            {
                case "uLnTx":
                    var l = cc.ReadElement<TextUnderlineLineFollowText>();
                    return new TextUnderlineLine
                    {
                        TextUnderlineLineFollowText = l
                    };
                case "uLn":
                    throw new System.NotSupportedException();
            }
            return null;
        }
    }

    public class TextUnderlineLineFollowText :
        IOfficeXmlSerializable
    {
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (context.Read("uLnTx"))
            {
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (context.Write("uLnTx"))
            {
            }
        }
    }
}
