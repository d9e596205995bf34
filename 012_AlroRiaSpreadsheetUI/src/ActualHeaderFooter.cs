using System;
using System.Text;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// A page's header or footer as printed: its left, centre and right texts with the field
    /// codes filled in.
    /// </summary>
    public class ActualHeaderFooter
    {
        public string Left { get; private set; }
        public string Center { get; private set; }
        public string Right { get; private set; }
        public FontFamily FontFamily { get; private set; }

        /// <summary>
        /// Reads a header or footer code: &amp;L, &amp;C and &amp;R start the left, centre and
        /// right parts (text before any of them is centred); &amp;"font,style", a font size and
        /// the style switches (&amp;B, &amp;I, &amp;U, &amp;S, &amp;E, &amp;X, &amp;Y, &amp;O,
        /// &amp;H) are left out; any other code, &amp;&amp; included, is replaced by what
        /// fieldValue gives for its letter. Null for no text.
        /// </summary>
        public static ActualHeaderFooter Parse(string text, Func<char, string> fieldValue, FontFamily fontFamily)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var parts = new[] { new StringBuilder(), new StringBuilder(), new StringBuilder() };
            var part = parts[1];
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '&' || i + 1 == text.Length)
                {
                    part.Append(c);
                    continue;
                }
                c = text[++i];
                int section = "LCR".IndexOf(c);
                if (section >= 0)
                    part = parts[section];
                else if (c == '"')
                    i = text.IndexOf('"', i + 1) < 0 ? text.Length : text.IndexOf('"', i + 1);
                else if (char.IsDigit(c))
                    while (i + 1 < text.Length && char.IsDigit(text[i + 1])) i++;
                else if ("BIUSEXYOH".IndexOf(c) < 0)
                    part.Append(fieldValue(c));
            }
            return new ActualHeaderFooter { Left = parts[0].ToString(), Center = parts[1].ToString(), Right = parts[2].ToString(), FontFamily = fontFamily };
        }
    }
}
