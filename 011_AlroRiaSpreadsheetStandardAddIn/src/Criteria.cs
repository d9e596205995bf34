namespace AlroRia.Spreadsheet.StandardAddIn
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    using AlroRia.Spreadsheet.Extensibility;

    /// <summary>
    /// A criteria argument as COUNTIF-like functions take it: a value that cells must equal, or
    /// text such as "&gt;5", "&lt;&gt;abc" or "a*b?" made of an optional comparison operator and
    /// an operand. A numeric operand (or a date, or TRUE/FALSE) compares with numbers, dates and
    /// booleans; any other operand compares text, ignoring case, where = and &lt;&gt; allow the
    /// wildcards * and ? (~ escapes them). "" and "=" match empty cells, "&lt;&gt;" non-empty ones.
    /// </summary>
    internal class Criteria
    {
        private static readonly string[] Operators = { "<>", "<=", ">=", "=", "<", ">" };

        private readonly IWorkbook _workbook;

        private readonly string _operator = "=";

        private readonly object _operand;

        private readonly Regex _pattern;

        public Criteria(IWorkbook workbook, object criteria)
        {
            _workbook = workbook;
            _operand = criteria;

            string text = criteria as string;
            if (text == null)
                return;

            foreach (string op in Operators)
            {
                if (text.StartsWith(op))
                {
                    _operator = op;
                    text = text.Substring(op.Length);
                    break;
                }
            }

            double d;
            DateTime dt;
            bool b;
            if (text.Length == 0)
                _operand = null;
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                _operand = d;
            else if (bool.TryParse(text, out b))
                _operand = b;
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                _operand = dt;
            else
            {
                _operand = text;
                string pattern = Regex.Replace(text, @"~[*?~]|[*?]|[^*?~]+|~", m =>
                    m.Value == "*" ? ".*" : m.Value == "?" ? "." :
                    Regex.Escape(m.Value.Length == 2 && m.Value[0] == '~' ? m.Value.Substring(1) : m.Value));
                _pattern = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
        }

        public bool Matches(object value)
        {
            if (_operand == null)
            {
                bool empty = value == null || (value as string) == "";
                return _operator == "<>" ? !empty : empty;
            }

            int? comparison = Compare(value);
            switch (_operator)
            {
                case "=": return comparison == 0;
                case "<>": return comparison != 0;
                case "<": return comparison < 0;
                case "<=": return comparison <= 0;
                case ">": return comparison > 0;
                default: return comparison >= 0;
            }
        }

        /// <summary>
        /// Compares value with the operand; null when the two are of kinds that do not compare,
        /// which only &lt;&gt; accepts. For = and &lt;&gt; a text operand is a wildcard pattern.
        /// </summary>
        private int? Compare(object value)
        {
            if (_operand is string)
            {
                string s = value as string;
                if (s == null)
                    return null;
                if (_operator == "=" || _operator == "<>")
                    return _pattern.IsMatch(s) ? 0 : 1;
                return string.Compare(s, (string)_operand, StringComparison.CurrentCultureIgnoreCase);
            }

            if (_operand is Error || value is Error)
                return ReferenceEquals(_operand, value) ? 0 : (int?)null;

            if (_operand is bool || value is bool)
                return value is bool && _operand is bool ? ((bool)value).CompareTo((bool)_operand) : (int?)null;

            double? x = ToNumber(value), y = ToNumber(_operand);
            if (x == null || y == null)
                return null;
            return x.Value.CompareTo(y.Value);
        }

        private double? ToNumber(object value)
        {
            if (value is double)
                return (double)value;
            if (value is DateTime)
                return _workbook.DateTimeToDouble((DateTime)value);
            return null;
        }
    }
}
