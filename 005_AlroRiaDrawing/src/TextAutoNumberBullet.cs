/*
 * Holds a numbering type and a start number and reads and writes them as one buAutoNum element.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// An automatic numbering scheme (arabicPeriod, romanUcParenR ...) starting at startAt.
    /// </summary>
    internal class TextAutoNumberBullet : TextBullet
    {
        private string type;
        /// <summary>
        /// The value 1 is used when startAt is missing on read and is also the default passed on
        /// write, so all three must stay equal.
        /// </summary>
        private int startAt = 1;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int StartAt
        {
            get { return startAt; }
            set { startAt = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var reader = context.Read("buAutoNum"))
            {
                // The type attribute is required; nothing here checks that it names a known
                // scheme.
                this.Type = reader.GetString("type");
                this.StartAt = reader.GetOptionalInteger("startAt", 1);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var writer = context.Write("buAutoNum"))
            {
                writer.SetString("type", this.Type);
                writer.SetOptionalInteger("startAt", this.StartAt, 1);
            }
        }
    }
}
