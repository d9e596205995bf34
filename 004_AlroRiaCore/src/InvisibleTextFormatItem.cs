using System;

namespace AlroRia.Core
{
    /// <summary>
    /// Takes the width of its text without showing it ("_)" in a format code).
    /// </summary>
    class InvisibleTextFormatItem : FormatItem
    {
        readonly string _text;

        public InvisibleTextFormatItem(string text)
        {
            this._text = text;
        }

        public override object Format(IFormattable obj)
        {
            return new InvisibleText(_text);
        }
    }
}
