using AlroRia.Spreadsheet.Parsing;
namespace AlroRia.Spreadsheet.UI {
    /// <summary>
    /// The actual compiling of the formula is done in the conversion but the underliny tree is built by the parser.
    /// </summary>
    internal class FormulaParser : GenericParser {
        public FormulaParser()
            : base() {
            // Parsing starts with a StartToken as the current token.
            CurrentToken = new StartToken();
        }
    }
}
