/*
 * Holds one string flag byte and tests its bits: 0x01 sets IsUncompressed, 0x04
 * ContainsAsianPhonetics and 0x08 ContainsRichText. The byte converts both ways, so a flag read
 * from a stream can be written back unchanged.
 */
namespace AlroRia.Spreadsheet.Formats.Biff
{
    internal struct StringInfo
    {
        /// <summary>
        /// Flags that determine how the string is stored/reconstructed
        /// </summary>
        readonly StringFlags _flag;

        private StringInfo(byte b)
        {
            this._flag = (StringFlags)b;
        }

        private StringInfo(StringFlags b)
        {
            this._flag = b;
        }

        public static explicit operator byte(StringInfo stringInfo)
        {
            return (byte)stringInfo._flag;
        }

        public static explicit operator StringInfo(byte b)
        {
            return new StringInfo(b);
        }

        public static explicit operator StringInfo(StringFlags b)
        {
            return new StringInfo(b);
        }

        public bool IsUncompressed
        {
            get
            {
                // Only the tested bit counts; for example 0x09 reports both uncompressed and rich
                // text.
                return ((byte)this._flag & 0x01) != 0;
            }
        }

        // ReSharper disable UnusedMember.Global
        public bool ContainsAsianPhonetics
        {
            get
            {
                return ((byte)this._flag & 0x04) != 0;
            }
        }
        // ReSharper restore UnusedMember.Global

        public bool ContainsRichText
        {
            get
            {
                return ((byte)this._flag & 0x08) != 0;
            }
        }
    }
}
