using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// How text is fitted to its shape: not at all, by shrinking the text, or by resizing the
    /// shape.
    /// </summary>
    public abstract class TextAutofit : IOfficeXmlSerializable
    {
        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            ReadXmlCore(context);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            WriteXmlCore(context);
        }

        /// <summary>
        /// Returns null when the current element is no autofit element.
        /// </summary>
        internal static TextAutofit ReadAutofit(ReadContext context)
        {
            TextAutofit a;
            switch (context.ReaderLocalName)
            {
                case "noAutofit": a = new TextNoAutofit(); break;
                case "normAutofit": a = new TextNormalAutofit(); break;
                case "spAutoFit": a = new TextShapeAutofit(); break;
                default: return null;
            }
            a.ReadXmlCore(context);
            return a;
        }
    }
}
