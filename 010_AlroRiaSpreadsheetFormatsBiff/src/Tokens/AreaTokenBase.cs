namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An area token: two rows then two column fields, 8 bytes.
    /// </summary>
    internal abstract class AreaTokenBase : FormulaToken
    {
        protected readonly AccessorType _type;

        protected AreaTokenBase(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 8;
        }
    }
}
