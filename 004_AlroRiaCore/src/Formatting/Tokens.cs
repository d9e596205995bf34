/*
 * Defines the tokens a format code is split into, each reporting the text it stands for in Code
 * and the number of code characters it spans in Length. Clause tokens act on a FormatClause
 * through Apply, which by default adds their Code as a standard format item. Subclasses replace
 * that default to set the clause colour or condition, or to add invisible, repeat, placeholder or
 * total-hours items. The clause separator and General tokens have no Apply and only mark
 * structure.
 */
using System;
using System.Globalization;
using System.Windows.Media;

namespace AlroRia.Core.Formatting
{
    abstract class FormatToken
    {
        public abstract int Length { get;  }
        internal abstract string Code { get; }
    }
    abstract class ClauseFormatToken : FormatToken
    {
       
        /// <summary>
        /// Dot, percent, slash, currency and AM/PM tokens keep this default and pass their Code on
        /// unchanged.
        /// </summary>
        internal virtual void Apply(FormatClause result)
        {
            result.AddStandardFormatItem(Code);
        }

        /// <summary>
        /// Length follows Code, so a condition "&gt;=100" spans 5. InvisibleToken overrides this.
        /// </summary>
        public override int Length
        {
            get { return Code.Length; }
        }
    }
    class AmPmToken : ClauseFormatToken
    {
         /// <summary>
         /// tt is the .NET custom format specifier for the AM/PM designator, and the default Apply
         /// adds it.
         /// </summary>
         internal override string Code
        {
            get { return "tt"; }
        }
    }
    class ClauseSeparatorToken : FormatToken
    {
        public override int Length
        {
            get { return 1; }
        }
        internal override string Code
        {
            get { return ";"; }
        }
    }
    class ColorToken : ClauseFormatToken
    {
        public readonly Color Value;
        public ColorToken(Color c)
        {
            this.Value = c;
        }
        /// <summary>
        /// Sets the clause colour instead of adding an item, so a later colour token in the same
        /// clause overwrites it.
        /// </summary>
        internal override void Apply(FormatClause result)
        {
            result.color = new Color?(Value);
        }
        internal override string Code
        {
            get
            {
                // Only these eight named colours map back to code text. Any other Value throws
                // NotSupportedException.
                if (Value == Colors.Red) return "red";
                if (Value == Colors.Black) return "black";
                if (Value == Colors.Blue) return "blue";
                if (Value == Colors.Cyan) return "cyan";
                if (Value == Colors.Green) return "green";
                if (Value == Colors.Magenta) return "magenta";
                if (Value == Colors.White) return "white";
                if (Value == Colors.Yellow) return "yellow";
                throw new NotSupportedException();
            }
        }
    }
    class ConditionToken : ClauseFormatToken
    {
        /// <summary>
        /// For "&gt;=100", a conditionLength of 2 splits the text into "&gt;=" and "100".
        /// </summary>
        public ConditionToken(string rawString, int conditionLength)
        {
            this.rawString = rawString;
            this.conditionLength = conditionLength;
        }

        readonly string rawString;
        // The length of the comparison ("<", "<=", ">" or ">=") at the start of the code.
        readonly int conditionLength;

        /// <summary>
        /// The clause matches the values its condition holds for and draws nothing for it; a
        /// condition whose number can't be read is drawn as text.
        /// </summary>
        internal override void Apply(FormatClause result)
        {
            double limit;
            // Trace for ">=100": Substring(2) gives "100", which parses with the invariant culture
            // to 100, and the prefix ">=" reaches the default branch, giving d >= 100. Each lambda
            // captures its own limit, so every clause keeps its own bound.
            if (!double.TryParse(rawString.Substring(conditionLength), NumberStyles.Float, CultureInfo.InvariantCulture, out limit))
            {
                base.Apply(result);
                return;
            }
            switch (rawString.Substring(0, conditionLength))
            {
                case "<":
                    result.condition = d => d < limit;
                    break;
                case "<=":
                    result.condition = d => d <= limit;
                    break;
                case ">":
                    result.condition = d => d > limit;
                    break;
                default:
                    result.condition = d => d >= limit;
                    break;
            }
        }
        internal override string Code
        {
            get { return rawString; }
        }
    }
    class CurrencyToken : ClauseFormatToken
    {
        public readonly string Value;
        public CurrencyToken(string value)
        {
            Value = value;
        }
        internal override string Code
        {
            get {return Value; }
        }
    }
    sealed class DateTimeToken : ClauseFormatToken
    {
        internal bool? _forceMinute;
        // An hour written 'h' (12-hour clock) rather than 'H', in a clause with AM/PM.
        internal bool _twelveHour;
        public readonly string Value;
        public DateTimeToken(string v)
        {
            Value = v;
        }
        /// <summary>
        /// Null = unknown
        /// True : this part is a date part
        /// False  this part is a time par
        /// </summary>
        internal bool? DatePart
        {
            get
            {
                // Only the first letter, lower-cased, decides. "m" can mean month or minute, so it
                // stays unknown, and any other letter throws NotSupportedException.
                switch (Value.ToLower()[0])
                {
                    case 'd':
                    case 'y':
                        return true;
                    case 'h':
                    case 's':
                        return false;
                    case 'm':
                        return null;
                    default:
                        throw new NotSupportedException();
                }

            }
        }
        internal override string Code
        {
            get
            {
                // When _forceMinute is set, lower case marks minutes and upper case marks months.
                // When it is null the text is kept as it was written, an hour 12-hour with AM/PM.
                if (_forceMinute == null) return _twelveHour ? Value.Replace('H', 'h') : Value;
                // For "mm", true gives "mm" (.NET minutes) and false gives "MM" (.NET month). With
                // false, "hh" becomes "HH", the 24-hour form.
                return _forceMinute.Value ? Value.ToLower() : Value.ToUpper();
            }
        }

    }
    class DotToken : ClauseFormatToken
    {
        internal override string Code
        {
            get { return "."; }
        }
    }
    class ExplicitStringToken : ClauseFormatToken
    {
        internal override string Code
        {
            get { return "@"; }
        }

        internal override void Apply(FormatClause result)
        {
            // {0} is a composite-format placeholder, so the value's own text appears where '@'
            // stood.
            result.AddStandardFormatItem("{0}");
        }
    }
    class GeneralToken : FormatToken
    {
        internal override string Code
        {
            get { return "General"; }
        }

        public override int Length
        {
            get { return Code.Length ; }
        }
    }
    class InvisibleToken : ClauseFormatToken
    {
        internal readonly char Value;
        public InvisibleToken(char c)
        {
            this.Value = c;
        }
        internal override void Apply(FormatClause result)
        {
            // For "_)", Value is ')' and only that character is passed to AddInvisibleFormatItem.
            // Length 2 counts the underscore as well.
            result.AddInvisibleFormatItem(Value.ToString()); 
        }

        public override int Length
        {
            get { return 2; }
        }

        internal override string Code
        {
            get { return "_" + Value; }
        }
    }
    class NumericToken : ClauseFormatToken
    {
        internal string Value;
        public NumericToken(string c)
        {
            Value = c;
        }
        internal override void Apply(FormatClause result)
        {
            // .NET custom numeric formats have no '?', so each one becomes '#': "0.??" is added as
            // "0.##".
            result.AddStandardFormatItem(Code.Replace('?', '#'));
        }
        internal char Last
        {
            get { return Value[Value.Length - 1]; }
        }
        internal override string Code
        {
            get { return Value; }
        }

        /// <summary>
        /// Appends the last character again, so "0.00" becomes "0.000". This lengthens Value, and
        /// with it Code and Length.
        /// </summary>
        internal void IncreaseDecimal()
        {
            this.Value += this.Last;
        }
    }
    class PercentToken : ClauseFormatToken
    {
        /// <summary>
        /// In .NET custom numeric formats '%' also multiplies the value by 100, so 0.25 shows as
        /// 25%.
        /// </summary>
        internal override string Code
        {
            get { return "%"; }
        }
    }
    class RepeatToken : ClauseFormatToken
    {
        internal readonly char Value;
        public RepeatToken(char c)
        {
            this.Value = c;
        }
        internal override void Apply(FormatClause result)
        {
            // For "*-", Value is '-' and only that character goes to AddRepeatFormatItem.
            result.AddRepeatFormatItem(Value);
        }
        internal override string Code
        {
            get { return "*" + Value; }
        }
    }
    class SlashToken : ClauseFormatToken
    {
        internal override string Code
        {
            get { return "/"; }
        }
    }
   class TotalHoursToken : ClauseFormatToken
    {
        public TotalHoursToken()
        {
        }

        internal override void Apply(FormatClause result)
        {
            result.AddTotalHoursFormatItem();
        }

        internal override string Code
        {
            // The code text is empty, so Length is zero; Apply adds the item that writes the hours.
            get { return "" ; }
        }
    }
    
}
