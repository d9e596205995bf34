using System.Collections.Generic;
using AlroRia.Core.Formatting;

namespace AlroRia.Core
{
    /// <summary>
    /// A number format parsed from its code, such as "0.00" or "m/d/yyyy".
    /// </summary>
    public abstract class Format
    {
        readonly string _code;
        internal readonly List<FormatClause> Clauses = new List<FormatClause>();

        protected Format(string code)
        {
            this._code = code;
        }

        /// <summary>
        /// The code the format was made from.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        public abstract FormatCategory Category { get; }

        public abstract bool CanFormat(object o);

        public abstract object GetFormattedValue(object o, IFormatValueConverter converter);

        public object GetFormattedValue(object o)
        {
            return GetFormattedValue(o, null);
        }

        internal abstract void Analyze(List<FormatToken> list);

        /// <summary>
        /// Parses a format code. "General" gives the shared general format, a fraction code a
        /// FractionFormat, and every other code a NumberFormat made of its clauses.
        /// </summary>
        public static Format Parse(string code)
        {
            var parser = new FormatParser(code);
            var category = parser.GetCategory();
            Format result;
            switch (category)
            {
                case FormatCategory.General:
                    return Formats.General;
                case FormatCategory.Fraction:
                    result = new FractionFormat(code);
                    break;
                default:
                    result = new NumberFormat(code, category);
                    break;
            }
            result.Analyze(parser.Tokens);
            return result;
        }

        internal static string BooleanToString(bool b)
        {
            return b ? "TRUE" : "FALSE";
        }

        public override string ToString()
        {
            return _code;
        }
    }
}
