using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The bullet of a paragraph: none, a character or an automatic number.
    /// </summary>
    public abstract class TextBullet : IOfficeXmlSerializable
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
        /// Returns null when the current element is no bullet. A picture bullet is not kept: it is
        /// skipped with a warning.
        /// </summary>
        internal static TextBullet ReadBullet(ReadContext context)
        {
            TextBullet b;
            switch (context.ReaderLocalName)
            {
                case "buNone": b = new TextNoBullet(); break;
                case "buChar": b = new TextCharBullet(); break;
                case "buAutoNum": b = new TextAutoNumberBullet(); break;
                default:
                    context.WarnIf("buBlip");
                    return null;
            }
            b.ReadXmlCore(context);
            return b;
        }
    }
}
