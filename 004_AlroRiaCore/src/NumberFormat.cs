/*
 * Formats a value through the clauses parsed from a format code. GetFormattedValue turns the input
 * into a double and hands it to the first clause whose Matches accepts it. Analyze must run first
 * to fill Clauses: it cuts the token list at each separator and decides whether each
 * month-or-minute "m" token means minutes.
 */
using System;
using System.Collections.Generic;
using AlroRia.Core.Formatting;

namespace AlroRia.Core
{
    /// <summary>
    /// A format made of up to four ';'-separated clauses; the first clause whose test matches the
    /// value renders it.
    /// </summary>
    public class NumberFormat : Format
    {
        readonly FormatCategory _category;

        internal NumberFormat(string code, FormatCategory category)
            : base(code)
        {
            this._category = category;
        }

        public override FormatCategory Category
        {
            get { return _category; }
        }

        public override bool CanFormat(object o)
        {
            // These are exactly the types GetFormattedValue handles itself rather than falling
            // back to ToString.
            return o == null || o is double || o is int || o is bool || o is string || o is DateTime;
        }

        public override object GetFormattedValue(object o, IFormatValueConverter converter)
        {
            // Null, booleans and strings bypass the clauses entirely; booleans come out as TRUE or
            // FALSE.
            if (o == null)
                return "";
            if (o is bool)
                return BooleanToString((bool)o);
            if (o is string)
                return o;
            // A date becomes its OLE Automation day number, with the time of day as the fraction
            // (6 hours is 0.25), so clauses only ever see a double.
            if (o is DateTime)
                o = ((DateTime)o).ToOADate();
            if (o is int)
                o = (double)(int)o;
            if (!(o is double))
                return o.ToString();
            double d = (double)o;
            foreach (var clause in Clauses)
                if (clause.Matches(d))
                    return clause.Format(d);
            // When no clause matches, the plain double text in the current culture is returned.
            return d.ToString();
        }

        /// <summary>
        /// Splits the tokens at each clause separator and makes one clause of each run.
        /// </summary>
        internal override void Analyze(List<FormatToken> list)
        {
            var run = new List<FormatToken>();
            for (int i = 0; i < list.Count; i++)
            {
                var token = list[i];
                var dateToken = token as DateTimeToken;
                // "m" is a month unless it follows an hour or precedes a second.
                if (dateToken != null && dateToken.DatePart == null)
                    dateToken._forceMinute = IsTimePart(list, i, -1, 'h') || IsTimePart(list, i, 1, 's');
                // Separator tokens are dropped; they only mark where one clause ends.
                if (token is ClauseSeparatorToken)
                {
                    Clauses.Add(FormatClause.Create(this, run));
                    run = new List<FormatToken>();
                }
                else
                    run.Add(token);
            }
            // The last run is added after the loop, so a code with n separators gives n+1 clauses;
            // "0;-0;" gives three, the last made from an empty run.
            Clauses.Add(FormatClause.Create(this, run));
            foreach (var clause in Clauses)
                clause.Adjust();
        }

        /// <summary>
        /// Walks from index by step (-1 backward, +1 forward) to the nearest date or time token and
        /// checks whether it starts with letter, ignoring case. A TotalHoursToken counts as an
        /// hour. Running off either end gives false. For "h:mm", looking back from "mm" finds "h"
        /// and gives true.
        /// </summary>
        internal static bool IsTimePart(List<FormatToken> list, int index, int step, char letter)
        {
            for (int i = index + step; i >= 0 && i < list.Count; i += step)
            {
                if (list[i] is TotalHoursToken)
                    return letter == 'h';
                var dateToken = list[i] as DateTimeToken;
                if (dateToken != null)
                    return char.ToLower(dateToken.Value[0]) == letter;
            }
            return false;
        }
    }
}
