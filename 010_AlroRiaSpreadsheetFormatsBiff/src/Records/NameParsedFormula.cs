using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formula of a defined name: tokens whose length the Lbl record gives, then the data of
    /// array tokens; it belongs to no cell, so it refers to cells with 3D references.
    /// </summary>
    internal class NameParsedFormula : ParsedFormulaBase
    {
        public void ReadFormula(FormulaReadContext context, ushort length)
        {
            Read(context, length);
        }

        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
    }
}
