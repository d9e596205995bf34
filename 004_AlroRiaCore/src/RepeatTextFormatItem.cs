/*
 * Represents a format item that ignores the value and returns a new RepeatText of its stored
 * character on each call.
 */
using System;

namespace AlroRia.Core
{
    class RepeatTextFormatItem : FormatItem
    {
        readonly char _char;

        public RepeatTextFormatItem(char c)
        {
            this._char = c;
        }

        public override object Format(IFormattable obj)
        {
            return new RepeatText(_char.ToString());
        }
    }
}
