namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Carries the cell that a conditional formatting formula's relative references point to.
    /// </summary>
    class CFFormulaContext
    {
        readonly Cell _cell;

        /// <summary>
        /// Creates a new context for the specified cell.
        /// </summary>
        /// <param name="cell">Cell this expression is in.</param>
        public CFFormulaContext(Cell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// Cell this expression is for.
        /// </summary>
        public Cell Cell
        {
            get { return _cell; }
        }
    }
}
