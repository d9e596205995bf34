/*
 * Supplies shared, commonly used number formats. Each is parsed from its format code by
 * Format.Parse on first access and cached in a static field, so later reads return the same
 * instance. General is instead created once, when the class is initialised.
 */
using AlroRia.Core.Formatting;

namespace AlroRia.Core
{
    public static class Formats
    {
        static readonly GeneralFormat _general = new GeneralFormat();
        static Format _fraction;
        public static GeneralFormat General { get { return _general; } }
        static Format currency;

        public static Format Currency
        {
            get
            {
                // The first read parses "$#,##0.00", which gives a dollar sign, thousands
                // separators and two decimals, so 1234.5 shows as $1,234.50.
                if (currency == null)
                    currency = Format.Parse("$#,##0.00");
                return currency;
            }
        }
        public static Format Fraction { get { return EnsureFormat(ref _fraction, "# ?/?"); } }
        static Format accounting;
        public static Format Accounting
        {
            get
            {
                if (accounting == null)
                    accounting = Format.Parse(@"_(* #,##0.00_);_(* (#,##0.00);_(* ""-""??_);_(@_)");
                return accounting;
            }
        }
        static Format longDate;

        public static Format LongDate
        {
            get
            {
                if (longDate == null)
                    longDate = Format.Parse(@"dddd\,\ mmmm\ dd\,\ yyyy");
                return longDate;
            }
        }
        static Format _Percent;
        public static Format Percent
        {
            get
            {
                if (_Percent == null)
                    _Percent = Format.Parse("0%");
                return _Percent;
            }
        }
        static Format _DecimalPercent;
        public static Format DecimalPercent
        {
            get
            {
                if (_DecimalPercent == null)
                    _DecimalPercent = Format.Parse("0.00%");
                return _DecimalPercent;
            }
        }
        static Format _ShortDate;
        public static Format ShortDate
        {
            get
            {
                if (_ShortDate == null)
                    _ShortDate = Format.Parse("m/d/yyyy");
                return _ShortDate;
            }
        }
        static Format _Scientific;
        public static Format Scientific
        {
            get
            {
                if (_Scientific == null)
                    _Scientific = Format.Parse("0.00E+00");
                return _Scientific;
            }
        }
        static Format _Text;

        /// <summary>
        /// Takes the field by ref so the parsed Format is stored back into the caller's static
        /// field. Once that field is set, later calls return it without parsing.
        /// </summary>
        private static Format EnsureFormat(ref Format format, string code)
        {
            if (format == null) format = Format.Parse(code);
            return format;
        }
        public static Format Text { get { return EnsureFormat(ref _Text, "@"); } }
        static Format _number;

        public static Format Number { get { return EnsureFormat(ref _number, "0"); } }
        static Format _time;

        public static Format Time { get { return EnsureFormat(ref _time, "h:mm AM/PM"); } }
    }
}
