namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A token made of its id byte alone, such as an operator.
    /// </summary>
    internal abstract class EmptyFormulaToken : FormulaToken
    {
        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 0;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
        }

        public override void WriteContent(FormulaWriteContext context)
        {
        }
    }
}
