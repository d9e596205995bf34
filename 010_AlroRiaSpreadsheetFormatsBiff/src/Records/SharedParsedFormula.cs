namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formula of a shared formula record, laid out as a cell formula; its relative
    /// references are offsets from the cell that uses it (RefN and AreaN tokens).
    /// </summary>
    internal class SharedParsedFormula : CellParsedFormula
    {
    }
}
