/*
 * Pairs a string with its run properties and builds a TextCharacters run from them for text
 * formatting.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System.Diagnostics.Contracts;
    using System.Windows.Media.TextFormatting;

    internal class CellTextRun
    {
        private readonly TextRunProperties _properties;
        private readonly string _text;

        public CellTextRun(string text, TextRunProperties properties)
        {
            // Only the properties are asserted non-null; the text is not checked, yet Length reads
            // it directly.
            Contract.Assert(properties != null);
            _text = text;
            _properties = properties;
        }

        public string Text
        {
            get
            {
                return _text;
            }
        }

        public int Length
        {
            get
            {
                return _text.Length;
            }
        }

        public TextRunProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        public TextCharacters GetTextCharacters()
        {
            // A new TextCharacters is built on each call from the stored text and properties.
            return new TextCharacters(_text, _properties);
        }
    }
}
