/*
 * Walks an expression tree depth-first and pushes one token per node onto a stack, operands first,
 * so the stack's bottom-to-top order is the stored order. Apply starts with the accessor class
 * asked for the whole formula. Each branch of Add then picks the class its operands need:
 * references for range operators and function arguments, values for arithmetic. References go
 * through the Position helpers and then AddReference or AddArea, which choose a 3D, offset or
 * plain token, and Absolute resolves offsets and caps them at the BIFF8 grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Turns an expression into the tokens of a stored formula, in the order they are written
    /// (operands before their operator). References are written as 3D references in formulas
    /// of no cell (names) and to other sheets; as offsets from the reference cell (RefN, AreaN)
    /// in shared and conditional formatting formulas; else as cells.
    /// </summary>
    internal class FormulaTokenBuilder
    {
        /// <summary>
        /// The last row and column indexes of a BIFF8 sheet, which has 65536 rows and 256 columns.
        /// Full rows and columns span up to them, and Absolute caps indexes at them.
        /// </summary>
        private const int MaxBiffRow = 65535;
        private const int MaxBiffColumn = 255;

        private readonly BiffWriterWorkbookContext _context;
        private readonly AccessorType _type;
        private readonly Cell _cell;
        /// <summary>
        /// _cell tells whether a reference is on the formula's own sheet, and _referenceCell is the
        /// anchor that offsets are taken from. A null _cell makes every reference a 3D one, and a
        /// null _referenceCell leaves indexes unshifted.
        /// </summary>
        private readonly Cell _referenceCell;
        private readonly bool _relative;
        private readonly Stack<FormulaToken> _tokens = new Stack<FormulaToken>();

        public FormulaTokenBuilder(BiffWriterWorkbookContext context, AccessorType type, ParsedFormulaBase formula, Cell cell, Cell referenceCell)
        {
            _context = context;
            _type = type;
            _cell = cell;
            _referenceCell = referenceCell;
            // Shared formulas and both kinds of conditional formatting formula write same-sheet
            // references as offsets from the reference cell.
            _relative = formula is SharedParsedFormula || formula is CFParsedFormulaNoCCE || formula is CFParsedFormula;
        }

        public Stack<FormulaToken> Tokens { get { return _tokens; } }

        public void Apply(Expression expression)
        {
            // Only the top expression takes the class given to the constructor; each nested one
            // gets the class its parent needs.
            Add(expression, _type);
        }

        private void Add(Expression expression, AccessorType type)
        {
            if (expression is ConstantExpression)
                AddConstant(((ConstantExpression)expression).Value, expression is MissingExpression);
            else if (expression is BinaryExpression)
            {
                var binary = (BinaryExpression)expression;
                // Operators ordered at or after Range in BinaryOperatorType take references as
                // operands; the others take values.
                bool reference = binary.Operator >= BinaryOperatorType.Range;
                Add(binary.Left, reference ? AccessorType.Reference : AccessorType.Value);
                Add(binary.Right, reference ? AccessorType.Reference : AccessorType.Value);
                // Concatenation is pushed as a ConcatToken, though a BinaryToken would report the
                // same Concat id.
                _tokens.Push(binary.Operator == BinaryOperatorType.Concatenate ? (FormulaToken)new ConcatToken() : new BinaryToken(binary.Operator));
            }
            else if (expression is PrefixUnaryExpression)
            {
                var unary = (PrefixUnaryExpression)expression;
                Add(unary.Operand, AccessorType.Value);
                _tokens.Push(new UnaryToken(unary.Operator));
            }
            else if (expression is PostfixUnaryExpression)
            {
                Add(((PostfixUnaryExpression)expression).Operand, AccessorType.Value);
                _tokens.Push(new PercentToken());
            }
            else if (expression is ParenthesizedExpression)
            {
                Add(((ParenthesizedExpression)expression).Inner, type);
                _tokens.Push(new ParenthesesToken());
            }
            else if (expression is FunctionInvokeExpression)
                AddFunction((FunctionInvokeExpression)expression, type);
            else if (expression is CellReferenceExpression)
            {
                var cellReference = (CellReferenceExpression)expression;
                AddReference(cellReference.Reference, cellReference.Reference, cellReference.Reference.Worksheet, type);
            }
            else if (expression is RangeReferenceExpression)
                AddRange(((RangeReferenceExpression)expression).Reference, type);
            else if (expression is NameExpression)
                _tokens.Push(new NameToken(type, _context.GetNameIndex(((NameExpression)expression).Name)));
            else if (expression is ArrayExpression)
                _tokens.Push(new ArrayToken(AccessorType.Array, GetArrayValues((ArrayExpression)expression)));
            else if (expression is ArrayFormulaReference)
            {
                // Only the top-left cell of the array formula's range is stored, with its row and
                // column narrowed to 16 bits. A shared expression below is stored the same way.
                CellAddress topLeft = ((ArrayFormulaReference)expression).ArrayFormula.Range.Address.TopLeft;
                _tokens.Push(new ArrayFormulaReferenceToken((ushort)topLeft.Row, (ushort)topLeft.Column));
            }
            else if (expression is SharedExpressionReference)
            {
                CellAddress topLeft = ((SharedExpressionReference)expression).SharedExpression.Address.TopLeft;
                _tokens.Push(new ArrayFormulaReferenceToken((ushort)topLeft.Row, (ushort)topLeft.Column));
            }
            else
                throw new NotSupportedException(expression.GetType().Name);
        }

        /// <summary>
        /// Whole numbers from 0 to 65535 take the short integer token.
        /// </summary>
        private void AddConstant(object value, bool missing)
        {
            // The missing check comes first, so a MissingExpression always writes the
            // missing-argument token whatever its Value. Values of no handled type, null among
            // them, fall back to the same token.
            if (missing)
                _tokens.Push(new MissingArgumentToken());
            else if (value is double)
            {
                double number = (double)value;
                // Example: 3.0 passes and becomes an IntegerToken of 3, while 2.5, -1 and 70000
                // fail and keep a NumberToken.
                if (number >= 0 && number <= ushort.MaxValue && number == Math.Floor(number))
                    _tokens.Push(new IntegerToken((ushort)number));
                else
                    _tokens.Push(new NumberToken(number));
            }
            else if (value is string)
                _tokens.Push(new StringConstantToken((string)value));
            else if (value is bool)
                _tokens.Push(new BooleanToken((bool)value));
            else if (value is Error)
                _tokens.Push(new ErrorToken((Error)value));
            else
                _tokens.Push(new MissingArgumentToken());
        }

        /// <summary>
        /// A built-in function of fixed arity takes the short function token; others give their
        /// number of arguments. A function of an add-in is called through its external name, the
        /// first argument of the user-defined function.
        /// </summary>
        private void AddFunction(FunctionInvokeExpression invoke, AccessorType type)
        {
            Function function = invoke.Function;
            int count = invoke.Arguments.Count;
            BuiltInFunctionId id;
            // Dots become underscores so a dotted name can match an enum member spelt with
            // underscores. Enum.TryParse also accepts numeric strings, and IsDefined rejects those
            // that name no member. The user-defined id is excluded, so it never counts as built
            // in.
            bool builtIn = Enum.TryParse(function.Name.Replace('.', '_'), out id) && id != BuiltInFunctionId.UserDefinedFunction && Enum.IsDefined(typeof(BuiltInFunctionId), id);
            if (!builtIn)
            {
                ushort nameIndex;
                // A function that is neither built in nor known as an external name cannot be
                // written.
                if (!_context.TryGetExternName(function, out nameIndex))
                    throw new NotSupportedException("The function " + function.Name + " has no BIFF8 number and belongs to no add-in.");
                // The NameX token naming the add-in function is pushed before the arguments, so it
                // is read as the first one.
                _tokens.Push(new NameXToken(AccessorType.Reference, _context.GetExternSheetIndex(function), nameIndex));
            }
            foreach (Expression argument in invoke.Arguments)
                Add(argument, AccessorType.Reference);
            // The call is an array when an array is asked and a value otherwise, even when a
            // reference was asked.
            AccessorType functionType = type == AccessorType.Array ? AccessorType.Array : AccessorType.Value;
            // An add-in call counts the NameX token, so two arguments record 3. A built-in
            // function whose minimum and maximum parameter counts both equal the number given
            // takes FunctionToken with no count; every other call records its count.
            if (!builtIn)
                _tokens.Push(new FunctionVarToken(functionType, BuiltInFunctionId.UserDefinedFunction, count + 1));
            else if (function.MinimumParameterCount == count && function.MaximumParameterCount == count)
                _tokens.Push(new FunctionToken(functionType, id));
            else
                _tokens.Push(new FunctionVarToken(functionType, id, count));
        }

        private void AddRange(RangeReference reference, AccessorType type)
        {
            if (reference is SingleCellRangeReference)
            {
                CellReference cell = ((SingleCellRangeReference)reference).CellReference;
                AddReference(cell, cell, reference.Worksheet, type);
            }
            else if (reference is MultiCellsRangeReference)
            {
                var range = (MultiCellsRangeReference)reference;
                AddReference(range.First, range.Last, reference.Worksheet, type);
            }
            else if (reference is FullRowRangeReference)
            {
                var rows = (FullRowRangeReference)reference;
                // A full row spans absolute columns 0 to 255 between its first and last rows.
                AddArea(RowPosition(rows.First), ColumnPosition(null, true, 0), RowPosition(rows.Last), ColumnPosition(null, true, MaxBiffColumn), reference.Worksheet, type);
            }
            else if (reference is FullColumnRangeReference)
            {
                var columns = (FullColumnRangeReference)reference;
                // A full column spans absolute rows 0 to 65535 between its first and last columns.
                AddArea(RowPosition(null, true, 0), ColumnPosition(columns.First), RowPosition(null, true, MaxBiffRow), ColumnPosition(columns.Last), reference.Worksheet, type);
            }
            else if (reference is CompositeRangeReference)
            {
                // Each part is built as a reference, a Union token follows each part after the
                // first, and parentheses close the whole. Parts A, B and C give A B Union C Union
                // Parentheses.
                bool first = true;
                foreach (RangeReference part in ((CompositeRangeReference)reference).References)
                {
                    AddRange(part, AccessorType.Reference);
                    if (!first)
                        _tokens.Push(new BinaryToken(BinaryOperatorType.Union));
                    first = false;
                }
                _tokens.Push(new ParenthesesToken());
            }
            else
                throw new NotSupportedException(reference.GetType().Name);
        }

        private void AddReference(CellReference first, CellReference last, Worksheet worksheet, AccessorType type)
        {
            Position top = RowPosition(first.Row), left = ColumnPosition(first.Column), bottom = RowPosition(last.Row), right = ColumnPosition(last.Column);
            if (first == last)
            {
                // With no cell, or on another sheet, a Ref3D token is written with indexes
                // resolved by Absolute. When offsets are written, a RefN token takes the Position
                // values as they are: offsets for relative sides and indexes for absolute ones.
                if (_cell == null || worksheet != _cell.Worksheet)
                    _tokens.Push(new Ref3DToken(type, SheetIndex(worksheet), Absolute(top, left)));
                else if (_relative)
                    _tokens.Push(new RefNToken((ushort)top.Value, (short)left.Value, top.IsRelative, left.IsRelative, type));
                else
                {
                    // A plain reference stores the resolved cell along with the relative flags, so
                    // a floating offset becomes its cell again here.
                    RgceLocRel location = Absolute(top, left);
                    _tokens.Push(new RefToken(location.RowIndex, (short)location.ColumnIndex, top.IsRelative, left.IsRelative, type));
                }
            }
            else
                AddArea(top, left, bottom, right, worksheet, type);
        }

        private void AddArea(Position top, Position left, Position bottom, Position right, Worksheet worksheet, AccessorType type)
        {
            // Makes the same three-way choice as AddReference: Area3D with resolved corners, AreaN
            // with unresolved Position values, or a plain area with resolved corners.
            if (_cell == null || worksheet != _cell.Worksheet)
            {
                RgceLocRel first = Absolute(top, left), last = Absolute(bottom, right);
                _tokens.Push(new Area3DToken(type, SheetIndex(worksheet), new RgceArea(first.RowIndex, (ushort)first.ColumnIndex, top.IsRelative, left.IsRelative,
                    last.RowIndex, (ushort)last.ColumnIndex, bottom.IsRelative, right.IsRelative)));
            }
            else if (_relative)
                _tokens.Push(new AreaNToken(type, new RgceAreaRel(
                    new RgceLocRel((ushort)top.Value, (short)left.Value, top.IsRelative, left.IsRelative),
                    new RgceLocRel((ushort)bottom.Value, (short)right.Value, bottom.IsRelative, right.IsRelative))));
            else
            {
                RgceLocRel first = Absolute(top, left), last = Absolute(bottom, right);
                _tokens.Push(new AreaToken(type, new RgceArea(first.RowIndex, (ushort)first.ColumnIndex, top.IsRelative, left.IsRelative,
                    last.RowIndex, (ushort)last.ColumnIndex, bottom.IsRelative, right.IsRelative), null));
            }
        }

        /// <summary>
        /// A row or column of a reference: its index, or for a relative one given as an offset
        /// (a floating reference), the offset.
        /// </summary>
        private struct Position
        {
            /// <summary>
            /// An index, or an offset from the reference cell when IsOffset is set.
            /// </summary>
            public int Value;
            /// <summary>
            /// Written as the token's relative flag. A relative side from a non-floating reference
            /// is an offset only when offsets are written.
            /// </summary>
            public bool IsRelative;
            public bool IsOffset;
        }

        private Position RowPosition(RowReference row)
        {
            // A floating row already holds an offset. The Offset of an absolute floating row is
            // taken as a plain index instead.
            var floating = row as FloatingRowReference;
            if (floating != null)
                return new Position { Value = floating.Offset, IsRelative = !floating.IsAbsolute, IsOffset = !floating.IsAbsolute };
            // Any other row is resolved against the reference cell, and a null result stands for
            // row 0.
            return RowPosition(row.GetDimension(_referenceCell), row.IsAbsolute, 0);
        }

        private Position ColumnPosition(ColumnReference column)
        {
            var floating = column as FloatingColumnReference;
            if (floating != null)
                return new Position { Value = floating.Offset, IsRelative = !floating.IsAbsolute, IsOffset = !floating.IsAbsolute };
            return ColumnPosition(column.GetDimension(_referenceCell), column.IsAbsolute, 0);
        }

        private Position RowPosition(DimensionReference<Row, Column> row)
        {
            return RowPosition((RowReference)row);
        }

        private Position ColumnPosition(DimensionReference<Column, Row> column)
        {
            return ColumnPosition((ColumnReference)column);
        }

        /// <summary>
        /// An index, made an offset from the reference cell when relative offsets are written.
        /// </summary>
        private Position RowPosition(Row row, bool isAbsolute, int index)
        {
            // Example: with offsets written and a reference cell whose Address.Row is 5, a
            // relative row 7 gives offset 2 and row 3 gives -2. Absolute rows, and every row when
            // offsets are not written, keep their index.
            int value = row != null ? row.Index : index;
            if (_relative && !isAbsolute && _referenceCell != null)
                return new Position { Value = value - _referenceCell.Address.Row, IsRelative = true, IsOffset = true };
            return new Position { Value = value, IsRelative = !isAbsolute };
        }

        private Position ColumnPosition(Column column, bool isAbsolute, int index)
        {
            int value = column != null ? column.Index : index;
            if (_relative && !isAbsolute && _referenceCell != null)
                return new Position { Value = value - _referenceCell.Address.Column, IsRelative = true, IsOffset = true };
            return new Position { Value = value, IsRelative = !isAbsolute };
        }

        /// <summary>
        /// The cell a position stands for, offsets taken from the reference cell.
        /// </summary>
        private RgceLocRel Absolute(Position row, Position column)
        {
            // An offset of -2 from a reference cell on Address.Row 5 resolves to row 3. The
            // results are capped above at 65535 and 255, so column 300 is written as 255; the
            // relative flags pass through.
            int rowIndex = row.Value, columnIndex = column.Value;
            if (row.IsOffset && _referenceCell != null)
                rowIndex += _referenceCell.Address.Row;
            if (column.IsOffset && _referenceCell != null)
                columnIndex += _referenceCell.Address.Column;
            return new RgceLocRel((ushort)Math.Min(rowIndex, MaxBiffRow), (short)Math.Min(columnIndex, MaxBiffColumn), row.IsRelative, column.IsRelative);
        }

        private ushort SheetIndex(Worksheet worksheet)
        {
            // The sheet's position in the workbook's Sheets list. A sheet not in the list, where
            // IndexOf gives -1, is written as index 0.
            return (ushort)Math.Max(0, worksheet.Workbook.Sheets.IndexOf(worksheet));
        }

        private static IEnumerable<IEnumerable<object>> GetArrayValues(ArrayExpression array)
        {
            // The array is evaluated with no context to get its values. The nested sequences are
            // lazy, so each value is read from the ArrayValue only when the token enumerates it.
            var values = (ArrayValue)array.Evaluate(null);
            return Enumerable.Range(0, values.RowCount).Select(r => Enumerable.Range(0, values.ColumnCount).Select(c => values[r, c]));
        }
    }
}
