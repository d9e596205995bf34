/*
 * A clause token that holds a whole number and gives the number's ToString text as its code.
 */
namespace AlroRia.Core.Formatting
{
    class IntegerToken : ClauseFormatToken
    {
        public readonly int Value;
        public IntegerToken(int value)
        {
            Value = value;
        }
        internal override string Code
        {
            get { return Value.ToString(); }
        }
    }
}
