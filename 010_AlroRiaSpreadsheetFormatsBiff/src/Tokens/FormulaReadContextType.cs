namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Where a formula is stored; some tokens are laid out differently in external name formulas.
    /// </summary>
    internal enum FormulaReadContextType
    {
        Default,
        ExternName,
    }
}
