using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// What tokens need to become an expression: the tokens not yet consumed (operands are popped
    /// from it, last first), the workbook and sheet being read, and the cell the formula belongs to.
    /// </summary>
    internal sealed class FormulaEvaluationContext
    {
        private readonly Stack<FormulaToken> _arguments;
        private readonly BiffReaderWorksheetContext _worksheetContext;
        private readonly BiffReaderWorkbookContext _workbookContext;
        private readonly Cell _target;
        private readonly bool _inConditionalFormatting;

        public FormulaEvaluationContext(BiffReaderWorksheetContext context, Stack<FormulaToken> arguments, Cell target)
        {
            _worksheetContext = context;
            _workbookContext = context.WorkbookContext;
            _arguments = arguments;
            _target = target;
        }

        /// <summary>
        /// A formula of the workbook itself, such as a defined name: there is no sheet or cell.
        /// </summary>
        public FormulaEvaluationContext(BiffReaderWorkbookContext context, Stack<FormulaToken> arguments, Workbook workbook)
        {
            _workbookContext = context;
            _arguments = arguments;
        }

        /// <summary>
        /// A conditional formatting formula: relative references are anchored on the given cell.
        /// </summary>
        public FormulaEvaluationContext(BiffReaderWorksheetContext context, Stack<FormulaToken> arguments, CFFormulaContext target)
            : this(context, arguments, target.Cell)
        {
            _inConditionalFormatting = true;
        }

        public BiffReaderWorksheetContext WorksheetContext { get { return _worksheetContext; } }
        public BiffReaderWorkbookContext WorkbookContext { get { return _workbookContext; } }
        public Workbook Workbook { get { return _workbookContext.Workbook; } }
        public Cell Target { get { return _target; } }
        public bool InConditionalFormatting { get { return _inConditionalFormatting; } }
        public Stack<FormulaToken> Arguments { get { return _arguments; } }

        /// <summary>
        /// The sheet of the formula; for a workbook formula, the first worksheet.
        /// </summary>
        public Worksheet Worksheet
        {
            get
            {
                if (_worksheetContext != null)
                    return _worksheetContext.Worksheet;
                if (_target != null)
                    return _target.Worksheet;
                return Workbook.Sheets.OfType<Worksheet>().FirstOrDefault();
            }
        }

        public FormulaToken PoppedArgument()
        {
            return _arguments.Pop();
        }
    }
}
