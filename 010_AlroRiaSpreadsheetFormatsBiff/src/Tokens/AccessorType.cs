namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The class of an operand token: the reference itself, its value, or its values as an array.
    /// </summary>
    internal enum AccessorType
    {
        Reference,
        Value,
        Array,
    }
}
