/*
 * Splits a spreadsheet number format string into FormatToken objects in one left-to-right pass
 * inside the constructor, then classifies the whole format from those tokens. Characters are read
 * through CurrentChar and the indexer, which yields '\0' past the end, so that character ends
 * every scanning loop. Runs of placeholder, currency and literal characters each become one token,
 * while single characters and bracketed or quoted codes become their own tokens, and ';' becomes a
 * ClauseSeparatorToken. GetCategory walks the finished Tokens list and uses IsTime to tell dates
 * from times.
 */
using System;
using System.Windows.Media;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

namespace AlroRia.Core.Formatting
{
    sealed class FormatParser
    {
        /// <summary>
        /// Kept only for the warning GetCategory writes when it cannot classify the format.
        /// </summary>
        private readonly String _text;
        /// <summary>
        /// The text being scanned; for the "general" inputs it stays unset, as nothing reads it
        /// then.
        /// </summary>
        private readonly String _currentText;
        /// <summary>
        /// Index of the next unread character; it may move past the end, where the indexer returns
        /// '\0'.
        /// </summary>
        private int _currentPosition;
        internal readonly List<FormatToken> Tokens = new List<FormatToken>();

        public FormatParser(String text)
        {
            this._text = text;
            // Case-insensitive: "General", "G" or any text starting with "general", such as
            // "General;@", gives a single GeneralToken, and nothing after it is parsed.
            if (text.ToLower() == "general" || text.ToLower() == "g")
            {
                Tokens.Add(new GeneralToken());
            }
            else if (text.ToLower().StartsWith("general"))
            {
                Tokens.Add(new GeneralToken());
            }
            else
            {
                this._currentText = text;
                this._currentPosition = 0;
                // Stops at the end of the text, and also at any embedded '\0', since the indexer
                // uses that value as its end marker.
                while (this.CurrentChar != char.MinValue)
                {
                    // The three run checks come before the switch, so '0', '$' and 'e' never reach
                    // the cases below; "#,##0" gives a numeric "#", a literal "," and a numeric
                    // "##0".
                    if (isNumeric(CurrentChar))
                    {
                        var sb = new StringBuilder();
                        while (isNumeric(CurrentChar))
                        {
                            sb.Append(CurrentChar.ToString());
                            moveNext();
                        }
                        this.Tokens.Add(new NumericToken(sb.ToString()));
                    }
                    else if (isCurrency(CurrentChar))
                    {
                        var sb = new StringBuilder();
                        while (isCurrency(CurrentChar))
                        {
                            sb.Append(CurrentChar.ToString());
                            moveNext();
                        }
                        this.Tokens.Add(new CurrencyToken(sb.ToString()));
                    }
                    else if (isLiteral(CurrentChar))
                    {
                        // 'e' and 'E' count as literal characters, so "0.00E+00" yields numeric
                        // "0", a dot, numeric "00", literal "E+" and numeric "00", which
                        // GetCategory reads as scientific.
                        var sb = new StringBuilder();
                        while (isLiteral(CurrentChar))
                        {
                            sb.Append(CurrentChar.ToString());
                            moveNext();
                        }
                        this.Tokens.Add(new LiteralToken(sb.ToString()));
                    }
                    else
                    {
                        switch (CurrentChar)
                        {
                            case '@':
                                Tokens.Add(new ExplicitStringToken());
                                moveNext();
                                break;
                            case '%':
                                Tokens.Add(new PercentToken());
                                moveNext();
                                break;
                            // '*' repeats the next character; a '*' at the very end returns from
                            // the constructor, keeping the tokens already read.
                            case '*':
                                moveNext();
                                if (this.CurrentChar == char.MinValue)
                                {
                                    return;
                                }
                                else
                                {
                                    Tokens.Add(new RepeatToken(this.CurrentChar));
                                    moveNext();
                                }
                                break;
                            // '_' adds an invisible character taken from the next one; a trailing
                            // '_' also ends the constructor.
                            case '_':
                                moveNext();
                                if (this.CurrentChar == char.MinValue)
                                {
                                    return;
                                }
                                else
                                {
                                    Tokens.Add(new InvisibleToken(CurrentChar));
                                    moveNext();
                                }
                                break;
                            case '.':
                                Tokens.Add(new DotToken());
                                moveNext();
                                break;
                            case ';':
                                this.Tokens.Add(new ClauseSeparatorToken());
                                moveNext();
                                break;
                            case '/':
                                this.Tokens.Add(new SlashToken());
                                moveNext();
                                break;
                            // A lowercase date letter collects a run of the same letter in either
                            // case, so "mM" is one token; lowercase h becomes H, and Create later
                            // marks the token twelve-hour when its clause has AM/PM.
                            case 'd':
                            case 'h':
                            case 'm':
                            case 's':
                            case 'y':
                                {
                                    var c = this.CurrentChar.ToString().ToLower()[0];
                                    var sb = new StringBuilder();
                                    while (this.CurrentChar.ToString().ToLower()[0] == c)
                                    {
                                        sb.Append(this.CurrentChar);
                                        moveNext();
                                    }
                                    Tokens.Add(new DateTimeToken(sb.ToString().Replace('h', 'H')));
                                }
                                break;
                            // Matches "am/pm" loosely; each part is optional, and the position
                            // moves to the first character after the matched marker.
                            case 'A':
                            case 'a':
                                {
                                    var i = _currentPosition + 1;
                                    if (this[i].ToString().ToLower()[0] == 'm')
                                        i++;
                                    if (this[i].ToString().ToLower()[0] == '/')
                                        i++;
                                    if (this[i].ToString().ToLower()[0] == 'p')
                                        i++;
                                    if (this[i].ToString().ToLower()[0] == 'm')
                                        i++;
                                    this.Tokens.Add(new AmPmToken());
                                    _currentPosition = i;
                                    break;
                                }
                            // The same run logic for uppercase letters; an uppercase H is already
                            // in the converted form.
                            case 'D':
                            case 'H':
                            case 'M':
                            case 'S':
                            case 'Y':
                                {
                                    var c = this.CurrentChar.ToString().ToLower()[0];
                                    var sb = new StringBuilder();
                                    while (this.CurrentChar.ToString().ToLower()[0] == c)
                                    {
                                        sb.Append(this.CurrentChar);
                                        moveNext();
                                    }
                                    Tokens.Add(new DateTimeToken(sb.ToString().Replace('h', 'H')));
                                }
                                break;
                            case '[':
                                {
                                    // The code ends at ']' or, if that is missing, at ';' or the
                                    // end of text, and the position skips past that end character,
                                    // so an unclosed "[Red;0" also consumes the ';' and resumes at
                                    // '0'.
                                    var i = _currentText.IndexOfAny(new char[] { ']', ';' }, this._currentPosition + 1);
                                    if (i == -1)
                                        i = _currentText.Length;
                                    var codeValue = _currentText.Substring(_currentPosition + 1, i - _currentPosition - 1);
                                    _currentPosition = i + 1;
                                    Color c;
                                    if (GetColor(codeValue, out c))
                                    {
                                        this.Tokens.Add(new ColorToken(c));
                                    }
                                    else
                                    {
                                        // Only "[h]" becomes a total-hours token; codes such as
                                        // "[mm]" or "[ss]" fall through to the debug message
                                        // below.
                                        if (codeValue.ToLower() == "h")
                                        {
                                            this.Tokens.Add(new TotalHoursToken());
                                        }
                                        else if (codeValue.Length == 0) { }
                                        else if (codeValue[0] == '$')
                                        {
                                            // The currency is the text between '$' and the first
                                            // '-': "$€-…" gives "€", "$-…" leaves nothing and
                                            // falls back to "$", and "$USD" with no '-' keeps the
                                            // whole code, whose leading '$' is then stripped to
                                            // "USD".
                                            var index = codeValue.IndexOf('-');
                                            var currency = codeValue;
                                            if (index > 0)
                                                currency = codeValue.Substring(1, index - 1);
                                            if (currency.Length == 0)
                                                currency = "$";
                                            if (currency.Length > 1 && currency.StartsWith("$"))
                                                currency = currency.Substring(1);
                                            this.Tokens.Add(new CurrencyToken(currency));
                                        }
                                        else if (codeValue[0] == '<')
                                        {
                                            // conditionLength counts the operator characters: 1
                                            // for "<100", 2 for "<=100".
                                            var conditionLength = 1;
                                            if (codeValue[1] == '=')
                                                conditionLength++;
                                            this.Tokens.Add(new ConditionToken(codeValue, conditionLength));
                                        }
                                        else if (codeValue[0] == '>')
                                        {
                                            var conditionLength = 1;
                                            if (codeValue[1] == '=')
                                                conditionLength++;
                                            this.Tokens.Add(new ConditionToken(codeValue, conditionLength));
                                        }
                                        else
                                            Debug.WriteLine("Unhandled " + codeValue);
                                    }
                                }
                                break;
                            case '"':
                                {
                                    // Quoted text becomes one literal without its quotes; an
                                    // unclosed quote takes the rest of the text.
                                    var i = _currentText.IndexOfAny(new char[] { '"' }, this._currentPosition + 1);
                                    if (i == -1)
                                        i = _currentText.Length;
                                    var currencyLiteral = _currentText.Substring(_currentPosition + 1, i - _currentPosition - 1);
                                    this.Tokens.Add(new LiteralToken(currencyLiteral));
                                    _currentPosition = i + 1;
                                }
                                break;
                            case '\\':
                                // A backslash makes the next character literal, whatever it is; a
                                // trailing backslash ends the constructor.
                                moveNext();
                                if (this.CurrentChar == char.MinValue)
                                {
                                    return;
                                }
                                else
                                {
                                    Tokens.Add(new LiteralToken(this.CurrentChar.ToString()));
                                    moveNext();
                                }
                                break;
                            // '0' is caught earlier as a placeholder, so an integer starts at 1–9,
                            // but the loop then takes any digit: "105" is one IntegerToken of 105.
                            // A run too large for an int makes int.Parse throw OverflowException.
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                {
                                    var sb = new StringBuilder();
                                    while (char.IsDigit(CurrentChar))
                                    {
                                        sb.Append(CurrentChar.ToString());
                                        moveNext();
                                    }
                                    Tokens.Add(new IntegerToken(int.Parse(sb.ToString())));
                                    break;
                                }
                            default:
                                // Any other character, such as an 'x' or a 'b', becomes a
                                // one-character UnhandledToken.
                                Tokens.Add(new UnhandledToken(this.CurrentChar));
                                moveNext();
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a character the parser has no rule for; its length is 1 and its code is that
        /// character.
        /// </summary>
        internal sealed class UnhandledToken : FormatToken
        {
            readonly char _c;
            public UnhandledToken(char c)
            {
                this._c = c;
            }

            public override int Length
            {
                get { return 1; }
            }

            internal override string Code
            {
                get { return _c.ToString(); }
            }
        }

        private static bool GetColor(String name, out Color color)
        {
            switch (name.ToLower())
            {
                case "red":
                    color = System.Windows.Media.Colors.Red;
                    return true;
                case "black":
                    color = System.Windows.Media.Colors.Black;
                    return true;
                case "blue":
                    color = System.Windows.Media.Colors.Blue;
                    return true;
                case "cyan":
                    color = System.Windows.Media.Colors.Cyan;
                    return true;
                case "green":
                    color = System.Windows.Media.Colors.Green;
                    return true;
                case "magenta":
                    color = System.Windows.Media.Colors.Magenta;
                    return true;
                case "white":
                    color = System.Windows.Media.Colors.White;
                    return true;
                case "yellow":
                    color = System.Windows.Media.Colors.Yellow;
                    return true;
                default:
                    // On no match the out value is black and the result is false, so callers go by
                    // the result, not the color.
                    color = System.Windows.Media.Colors.Black;
                    return false;
            }
        }

        private Char CurrentChar
        {
            get
            {
                return this[_currentPosition];
            }
        }

        /// <summary>
        /// Reading past the end returns '\0', which every scanning loop treats as end of text, so
        /// lookahead such as the AM/PM check never indexes out of range.
        /// </summary>
        private Char this[int i]
        {
            get
            {
                if (i >= this._currentText.Length) return '\0';
                return this._currentText[i];
            }
        }

        private void moveNext()
        {
            this._currentPosition++;
        }

        private static bool isNumeric(Char c)
        {
            switch (c)
            {
                case '#':
                case '?':
                case '0':
                    return true;
            }
            return false;
        }

        private static bool isCurrency(Char c)
        {
            switch (c)
            {
                case '$':
                case '£':
                case '¥':
                case '€':
                case '\uFFE5':
                    return true;
            }
            return false;
        }

        private static bool isLiteral(Char c)
        {
            switch (c)
            {
                case '(':
                case ')':
                case '-':
                case '+':
                case ' ':
                case ':':
                case ',':
                case 'e':
                case 'E':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the date and time parts are hours, minutes and seconds only: "m" is a minute
        /// after an hour or before a second, as NumberFormat reads it, else a month.
        /// </summary>
        private bool IsTime()
        {
            // Returns false at the first token known or judged to be a date part; a format with no
            // DateTimeToken at all, such as "[h]" alone, counts as time.
            for (int i = 0; i < Tokens.Count; i++)
            {
                var token = Tokens[i] as DateTimeToken;
                if (token != null && (token.DatePart == true
                    || token.DatePart == null && !NumberFormat.IsTimePart(Tokens, i, -1, 'h') && !NumberFormat.IsTimePart(Tokens, i, 1, 's')))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Tokens are scanned in order: General, Date or Time, or Percent return on the first match, so "0%"
        /// is Percent and "m/d" is Date. Otherwise currency wins, then numeric with a slash is
        /// Fraction, with an E Scientific.
        /// </summary>
        internal FormatCategory GetCategory()
        {
            var hasNumeric = false;
            var hasSlash = false;
            var hasText = false;
            var hasScientific = false;
            var hasCurrency = false;

            foreach (var token in this.Tokens)
            {
                if (token is GeneralToken)
                    return FormatCategory.General;
                // The first date or time token settles the category, so tokens after it are never
                // looked at.
                if (token is DateTimeToken || token is TotalHoursToken)
                    return IsTime() ? FormatCategory.Time : FormatCategory.Date;
                if (token is CurrencyToken)
                    hasCurrency = true;
                if (token is LiteralToken)
                {
                    var l = (LiteralToken)token;
                    // Quoted or escaped currency symbols arrive as literals, so "\"€\"0" still
                    // counts as currency; '₤' is caught only this way, since the scanner does not
                    // treat it as a currency character.
                    switch (l.Code)
                    {
                        case "$":
                        case "€":
                        case "£":
                        case "¥":
                        case "₤":
                            hasCurrency = true;
                            break;
                    }
                }
                if (token is NumericToken)
                    hasNumeric = true;
                if (token is SlashToken)
                    hasSlash = true;
                // A percent returns at once even after a currency token, so "$0%" is Percent.
                if (token is PercentToken)
                    return FormatCategory.Percent;
                if (token is ExplicitStringToken)
                    hasText = true;
                // Any literal containing an E, such as "E+", marks the format scientific; once
                // set, the flag is not checked again.
                if (token is LiteralToken && !hasScientific)
                    hasScientific = ((LiteralToken)token).Code.ToUpper().Contains("E");
            }
            // Currency outranks fraction and scientific: "$# ?/?" is Currency even though it has
            // placeholders and a slash.
            if (hasCurrency)
                return FormatCategory.Currency;
            if (hasNumeric)
            {
                if (hasSlash)
                    return FormatCategory.Fraction;
                if (hasScientific)
                    return FormatCategory.Scientific;
                else
                    return FormatCategory.Number;
            }
            else if (hasText)
                return FormatCategory.Text;
            else
            {
                // A format with nothing recognized, such as a lone "-" literal, falls back to
                // General after a debug warning.
                Debug.WriteLine("Warning: unable to understand " + this._text);
                return FormatCategory.General;
            }
        }
    }
}
