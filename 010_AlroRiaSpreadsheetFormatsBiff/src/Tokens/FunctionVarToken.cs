/*
 * Reads and writes a variable-argument function call as a count byte and a 16-bit function field.
 * It turns the call into a FunctionInvokeExpression by popping as many operands as the count
 * gives. Operands come off last first, so the list is reversed to restore call order. A
 * user-defined call then takes its function name from its first operand. The function is found by
 * name in the document's context, and an UnknownFunction stands in when the name is not found.
 */
using System.Collections.Generic;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgFuncVar [MS-XLS 2.5.198.63]: a function called with a stored number of arguments (low 7
    /// bits of a byte), then the function number (low 15 bits). For UserDefinedFunction the first
    /// argument is the name of the function.
    /// </summary>
    internal class FunctionVarToken : FunctionTokenBase
    {
        /// <summary>
        /// Holds the whole stored byte, so writing gives it back unchanged; only its low 7 bits
        /// count the arguments.
        /// </summary>
        private byte _argumentCount;
        /// <summary>
        /// Bit 15 of the stored function field; WriteContent puts it back beside the id.
        /// </summary>
        private bool _isCommand;

        public FunctionVarToken(AccessorType type)
            : base(type)
        {
        }

        public FunctionVarToken(AccessorType type, BuiltInFunctionId functionId, int argumentCount)
            : base(type, functionId)
        {
            // The cast keeps only the low 8 bits of argumentCount.
            _argumentCount = (byte)argumentCount;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // One count byte plus the two-byte function field.
            return 3;
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.FuncVarA;
                    case AccessorType.Reference:
                        return FormulaTokenId.FuncVar;
                    case AccessorType.Value:
                        return FormulaTokenId.FuncVarV;
                    default:
                        throw new System.NotSupportedException();
                }
            }
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _argumentCount = context.ReadByte();
            ushort tab = context.ReadUInt16();
            // The low 15 bits give the function id. For example, a field of 0x8004 gives id 4 and
            // sets _isCommand.
            _functionId = (BuiltInFunctionId)(tab & 0x7FFF);
            _isCommand = (tab & 0x8000) != 0;
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteByte(_argumentCount);
            context.WriteUInt16((ushort)((ushort)_functionId | (_isCommand ? 0x8000 : 0)));
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // For example, a stored byte of 0x83 gives 3 arguments.
            int count = _argumentCount & 0x7F;
            var arguments = new List<Expression>();
            for (int i = 0; i < count; i++)
                arguments.Add(context.PoppedArgument().GetExpression(context));
            // Pops give the last argument first: for F(a,b,c) the list is c,b,a until it is
            // reversed here.
            arguments.Reverse();

            SpreadsheetContext functions = context.Workbook.Document.Context;
            // A built-in function is looked up by its enum member's name.
            string name = _functionId.ToString();
            if (_functionId == BuiltInFunctionId.UserDefinedFunction && arguments.Count > 0)
            {
                var nameExpression = arguments[0] as NameExpression;
                // Takes the name's text when the operand is a NameExpression, and the operand's
                // ToString otherwise.
                name = nameExpression != null ? nameExpression.Name : arguments[0].ToString();
                arguments.RemoveAt(0);
            }
            // A missing function still yields an invocation, through UnknownFunction, so the
            // formula keeps an expression.
            Function function = functions.GetFunction(name, false) ?? new UnknownFunction(name);
            return new FunctionInvokeExpression(function, arguments, functions);
        }
    }
}
