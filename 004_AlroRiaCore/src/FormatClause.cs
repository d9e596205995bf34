/*
 * Holds one ';'-separated section of a number format: which values it applies to, an optional
 * color, and the list of format items that turn a double into display output. A clause is built
 * either from parser tokens (Create) or from its code string (Parse). Adjust fills in the
 * positional predicate and needs the owner's full clause list, since it reads both the clause
 * count and this clause's own index. Matches then uses the condition if one was set, else that
 * predicate, and Format runs every item on the value and joins the results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using AlroRia.Core.Formatting;

namespace AlroRia.Core
{
    class FormatClause
    {
        /// <summary>
        /// Positional rule set by Adjust; it is used only while condition is null.
        /// </summary>
        private Predicate<double> predicate;
        // A condition code such as "[<=9999999]" selects the clause in place of its position.
        internal Predicate<double> condition;
        /// <summary>
        /// Null means no color code was given; Parse sets it from a bracketed name such as
        /// "[Blue]".
        /// </summary>
        internal Nullable<Color> color = null;
        /// <summary>
        /// Adjust sets this for the second clause; Format then turns negative input positive.
        /// </summary>
        internal bool suppressMinus = false;
        /// <summary>
        /// Set by Parse when the leading bracket code is [h], [m] or [s]; read through ElapsedTime.
        /// </summary>
        private bool elapsedTime = false;

        private readonly Format Owner;
        /// <summary>
        /// Format runs these items in order; AddStandardFormatItem merges adjacent standard codes
        /// into the last entry.
        /// </summary>
        readonly List<FormatItem> formats = new List<FormatItem>();

        private FormatClause(Format owner)
        {
            this.Owner = owner;
        }

        public bool Matches(double d)
        {
            // A condition such as "[>100]" overrides the positional predicate outright, so a
            // clause with one ignores its index.
            return (condition ?? predicate)(d);
        }

        public Predicate<double> Predicate
        {
            get { return predicate; }
            set { predicate = value; }
        }

        internal static FormatClause Create(Format owner, List<FormatToken> tokens)
        {
            var c = new FormatClause(owner);
            // In a clause with AM/PM the hour is on the 12-hour clock.
            bool amPm = tokens.Any(t => t is AmPmToken);
            // The tokens are meant to be one clause's; each ClauseFormatToken applies its own
            // effect to the new clause, and every DateTimeToken's twelve-hour flag is overwritten
            // from the AM/PM check above.
            foreach (var token in tokens)
            {
                if (token is DateTimeToken)
                    ((DateTimeToken)token)._twelveHour = amPm;
                if (token is ClauseFormatToken)
                    ((ClauseFormatToken)token).Apply(c);
            }
            return c;
        }

        internal static FormatClause Parse(Format owner, string s)
        {
            var c = new FormatClause(owner);
            // "[$$-409]" is reduced to a plain "$" first, wherever the code sits in the string, so
            // a leading one keeps its sign.
            s = s.Replace("[$$-409]", "$");
            // Only the first bracket code is consumed here: "[Red]0.00" sets the color and leaves
            // "0.00" for SetFormats, and "[h]:mm" turns on elapsed time and leaves ":mm".
            if (s[0] == '[')
            {
                var i = s.IndexOf(']', 1);
                // i > 1 requires a closing bracket and a non-empty name; "[]" or a string with no
                // ']' throws NotSupportedException.
                if (i > 1)
                {
                    var code = s.Substring(0, i + 1);
                    var name = code.Substring(1, code.Length - 2);
                    // Names compare case-insensitively, so "[RED]" and "[red]" both set red.
                    switch (name.ToLower())
                    {
                        case "h":
                        case "m":
                        case "s":
                            c.elapsedTime = true;
                            break;
                        default:
                            switch (name.ToLower())
                            {
                                case "red":
                                    c.color = System.Windows.Media.Colors.Red;
                                    break;
                                case "black":
                                    c.color = System.Windows.Media.Colors.Black;
                                    break;
                                case "blue":
                                    c.color = System.Windows.Media.Colors.Blue;
                                    break;
                                case "cyan":
                                    c.color = System.Windows.Media.Colors.Cyan;
                                    break;
                                case "green":
                                    c.color = System.Windows.Media.Colors.Green;
                                    break;
                                case "magenta":
                                    c.color = System.Windows.Media.Colors.Magenta;
                                    break;
                                case "white":
                                    c.color = System.Windows.Media.Colors.White;
                                    break;
                                case "yellow":
                                    c.color = System.Windows.Media.Colors.Yellow;
                                    break;
                                // Two-letter minute and second codes are accepted and change
                                // nothing on the clause.
                                case "mm":
                                    break;
                                case "ss":
                                    break;
                                default:
                                    // An unknown name only writes a debug message; its code is
                                    // still removed from the string below.
                                    Debug.WriteLine("not implemented" + name);
                                    break;
                            }
                            break;
                    }
                    s = s.Substring(code.Length, s.Length - code.Length);
                }
                else
                    throw new NotSupportedException();
            }
            c.SetFormats(s);
            return c;
        }

        private void SetFormats(string s)
        {
            // Each '_' starts a part whose first character becomes invisible padding text and
            // whose rest is standard code: "0_)" gives a standard "0" and then an invisible ")".
            var items = s.Split('_');
            if (items[0].Length > 0)
                formats.Add(new StandardFormatItem(items[0]));
            foreach (var item in items)
            {
                if (item == items[0])
                    continue;
                formats.Add(new InvisibleTextFormatItem(item[0].ToString()));
                if (item.Length - 1 > 0)
                    formats.Add(new StandardFormatItem(item.Substring(1, item.Length - 1)));
            }
        }

        /// <summary>
        /// Second clauses turn on suppressMinus in Adjust, so negatives display without a sign, -5
        /// showing as 5; a positive value that a condition sends there keeps its own.
        /// </summary>
        internal object Format(double d)
        {
            if (this.suppressMinus && d < 0)
                d = -d;
            // A lone item's result is returned as is; otherwise every item's result is gathered in
            // order into a CompositeFormattedValue, and an empty list gives an empty composite.
            if (this.formats.Count == 1)
                return this.formats[0].Format(d);
            else
            {
                var items = new List<Object>();
                foreach (var f in this.formats)
                    items.Add(f.Format(d));
                return new CompositeFormattedValue(items);
            }
        }

        internal void Adjust()
        {
            // With one clause it takes all values; with two, the first takes zero and positives;
            // with three or four they take positive, negative and zero in turn, and a fourth takes
            // any value. A clause past the fourth, or not in the owner's list (Index -1), keeps
            // whatever predicate it had.
            switch (Index)
            {
                case 0:
                    switch (Owner.Clauses.Count)
                    {
                        case 1:
                            Predicate = new Predicate<double>(d => true);
                            break;
                        case 2:
                            Predicate = new Predicate<double>(d => d >= 0);
                            break;
                        default:
                            Predicate = new Predicate<double>(d => d > 0);
                            break;
                    }
                    break;
                case 1:
                    suppressMinus = true;
                    // With two clauses, as in "0;(0)", the second accepts any value while the
                    // first claims d >= 0.
                    if (Owner.Clauses.Count == 2)
                        Predicate = new Predicate<double>(d => true);
                    else
                        Predicate = new Predicate<double>(d => d < 0);
                    break;
                case 2:
                    Predicate = new Predicate<double>(d => d == 0);
                    break;
                case 3:
                    Predicate = new Predicate<double>(d => true);
                    break;
            }
        }

        private int Index
        {
            // Linear search through the owner's list; it gives -1 if this clause has not been
            // added yet.
            get { return this.Owner.Clauses.IndexOf(this); }
        }

        public bool ElapsedTime
        {
            get { return elapsedTime; }
        }

        internal void AddStandardFormatItem(string Code)
        {
            // Consecutive standard codes join into one item, so adding "0" and then ".00" leaves a
            // single "0.00" item; any other item in between starts a new one.
            if (formats.Count == 0 || !(formats[formats.Count - 1] is StandardFormatItem))
            {
                formats.Add(new StandardFormatItem(Code));
            }
            else
            {
                StandardFormatItem lastItem = (StandardFormatItem)formats[formats.Count - 1];
                lastItem.format += Code;
            }
        }

        internal void AddTotalHoursFormatItem()
        {
            formats.Add(new TotalHoursFormatItem());
        }

        internal void AddInvisibleFormatItem(string p)
        {
            formats.Add(new InvisibleTextFormatItem(p));
        }

        internal void AddRepeatFormatItem(char c)
        {
            formats.Add(new RepeatTextFormatItem(c));
        }
    }
}
