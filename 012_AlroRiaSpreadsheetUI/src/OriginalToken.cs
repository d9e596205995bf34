/*
 * Parser token that keeps a piece of source text exactly as given.
 */
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet.UI
{
    class OriginalToken : Token
    {
        readonly string text;

        public OriginalToken(string text)
        {
            // Length is the character count of the kept text, and ToString returns that text
            // unchanged.
            Length = text.Length;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }

        public override TokenId Type
        {
            // This token always reports itself as a name, whatever text it holds.
            get { return TokenId.Name; }
        }
    }
}
