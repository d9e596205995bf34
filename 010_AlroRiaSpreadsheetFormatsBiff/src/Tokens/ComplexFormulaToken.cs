/*
 * Formula tokens with extra data handled by a second pass through ReadAfter and WriteAfter.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal abstract class ComplexFormulaToken : FormulaToken
    {
        public abstract void ReadAfter(BinaryReader reader);
        public abstract void WriteAfter(BinaryWriter writer);
    }
}
