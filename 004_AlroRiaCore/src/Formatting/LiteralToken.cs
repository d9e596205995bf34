/*
 * A clause token that holds literal text and gives that text back unchanged as its code.
 */
namespace AlroRia.Core.Formatting
{
    class LiteralToken : ClauseFormatToken
    {
        public readonly string Value;
        public LiteralToken(string value)
        {
            Value = value;
        }
        internal override string Code
        {
            get { return Value; }
        }
    }
}
