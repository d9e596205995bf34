using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The contract class named by FormulaToken's ContractClass attribute; it adds no conditions.
    /// </summary>
    [ContractClassFor(typeof(FormulaToken))]
    internal abstract class FormulaTokenContract : FormulaToken
    {
    }
}
