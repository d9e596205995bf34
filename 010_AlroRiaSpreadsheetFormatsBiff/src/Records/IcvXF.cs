/*
 * Wraps one byte as a value type that accepts a byte implicitly, gives it back only through an
 * explicit cast, and compares instances by that byte; the named static values are plain bytes that
 * the implicit conversion turns into instances.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct IcvXF
    {
        byte _value;

        /// <summary>
        /// Because this is implicit, a constant such as BlackBorder (0x40) can be assigned directly
        /// to an IcvXF.
        /// </summary>
        public static implicit operator IcvXF(byte value)
        {
            return new IcvXF { _value = value };
        }

        public static explicit operator byte(IcvXF value)
        {
            return value._value;
        }

        public static bool operator ==(IcvXF value, IcvXF value2)
        {
            return value._value == value2._value;
        }

        public static bool operator !=(IcvXF value, IcvXF value2)
        {
            // Built on == so the two operators cannot disagree.
            return !(value == value2);
        }

#region Default Colors
        public static byte NoBorder
        {
            get
            {
                return 0x000;
            }
        }

        public static byte BlackBorder
        {
            get
            {
                return 0x040;
            }
        }

        public static byte DefaultBackground
        {
            get
            {
                return 0x041;
            }
        }

        /// <summary>
        /// Returns 0x40, the same as BlackBorder, so the two compare equal once converted.
        /// </summary>
        public static byte DefaultForeground
        {
            get
            {
                return 0x040;
            }
        }

#endregion
    }
}
