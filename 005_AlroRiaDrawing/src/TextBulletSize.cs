using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The size of a bullet: the text's size ("buSzTx"), a percentage of it in thousandths of a
    /// percent ("buSzPct") or points in hundredths ("buSzPts").
    /// </summary>
    public class TextBulletSize : IOfficeXmlSerializable
    {
        private string kind = "buSzTx";
        private int? val;

        public string Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        /// <summary>
        /// Null for buSzTx, which has no value.
        /// </summary>
        public int? Value
        {
            get { return val; }
            set { val = value; }
        }

        /// <summary>
        /// Returns null when the current element is no bullet size.
        /// </summary>
        internal static TextBulletSize ReadTextBulletSize(ReadContext context)
        {
            var name = context.ReaderLocalName;
            if (name != "buSzTx" && name != "buSzPct" && name != "buSzPts")
                return null;
            var size = new TextBulletSize { Kind = name };
            ((IOfficeXmlSerializable)size).ReadXml(context);
            return size;
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read(Kind))
                Value = c.GetOptionalInteger("val");
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write(Kind))
                c.SetOptionalInteger("val", Value);
        }
    }
}
