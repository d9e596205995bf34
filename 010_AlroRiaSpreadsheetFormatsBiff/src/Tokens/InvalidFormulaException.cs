using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A stored formula that cannot be turned into an expression.
    /// </summary>
    internal class InvalidFormulaException : Exception
    {
        public InvalidFormulaException()
            : base("The formula cannot be read.")
        {
        }
    }
}
