/*
 * Formula tokens in the binary workbook format are read, written and turned into expressions here.
 * FormulaWriteContext bundles a BinaryWriter with a formula context type and gives tokens byte,
 * 16-bit and 32-bit writers, while sheet checks defer to the current workbook writer context. Each
 * concrete token class reports a fixed two-byte content length, fills those bytes in ReadContent,
 * writes them back in WriteContent and picks its token id from the accessor type given at
 * construction. Only FunctionToken and MemAreaNToken build expressions, both by pulling earlier
 * tokens from the evaluation context.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Passed by value to each token's WriteContent; copies share one BinaryWriter, so every write
    /// lands on the same output in call order.
    /// </summary>
    internal struct FormulaWriteContext
    {
        private readonly BinaryWriter _writer;
        private readonly FormulaReadContextType _type;

        public FormulaWriteContext(BinaryWriter writer, FormulaReadContextType type)
        {
            this._writer = writer;
            this._type = type;
        }

        public BinaryWriter Writer
        {
            get
            {
                return _writer;
            }
        }

        public FormulaReadContextType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Values go out little-endian, as BinaryWriter always writes multi-byte numbers, so the
        /// 16- and 32-bit helpers below produce low byte first.
        /// </summary>
        public void WriteByte(Byte value)
        {
            Writer.Write(value);
        }

        public void WriteUInt16(UInt16 value)
        {
            Writer.Write(value);
        }

        public void WriteUInt32(UInt32 value)
        {
            Writer.Write(value);
        }

        /// <summary>
        /// Answers true when no workbook writer context is current, so every sheet id passes for a
        /// formula written outside a workbook write; otherwise the current context decides.
        /// </summary>
        public bool HasSheetId(ushort sheetId)
        {
            BiffWriterWorkbookContext biffWriterWorkbookContext = BiffWriterWorkbookContext.Current;

            if (biffWriterWorkbookContext == null)
                return true;

            return biffWriterWorkbookContext.HasSheetId(sheetId);
        }
    }

    /// <summary>
    /// Token with opaque content: ReadContent and WriteContent copy its two bytes straight through,
    /// and asking it for an expression throws NotSupportedException.
    /// </summary>
    internal class FunctionCeToken : FormulaToken
    {
        private readonly AccessorType _type;

        public FunctionCeToken(AccessorType type)
        {
            this._type = type;
        }

        /// <summary>
        /// A macro-sheet command: two bytes kept to be written back; it has no worksheet meaning.
        /// </summary>
        private ushort _data;

        public override ushort GetLength(FormulaReadContextType formulaReadContextType) { return 2; }
        internal override void ReadContent(FormulaReadContext context) { _data = context.ReadUInt16(); }
        public override void WriteContent(FormulaWriteContext context) { context.WriteUInt16(_data); }
        internal override AlroRia.Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context) { throw new System.NotSupportedException(); }

        public override FormulaTokenId TokenId
        {
            get
            {
                // Array, Reference and Value pick the three class variants of the token id; any
                // other accessor type throws when the id is requested.
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.FuncCEA;
                    case AccessorType.Reference:
                        return FormulaTokenId.FuncCE;
                    case AccessorType.Value:
                        return FormulaTokenId.FuncCEV;
                    default:
                        throw new System.NotSupportedException();
                }
            }
        }
    }

    /// <summary>
    /// Shared state for function tokens: the accessor type selects the token id variant and the
    /// function id names the built-in being called. The one-argument constructor leaves the id at
    /// its default until ReadContent sets it.
    /// </summary>
    internal abstract class FunctionTokenBase : FormulaToken
    {
        protected AccessorType _type;
        protected BuiltInFunctionId _functionId;

        public FunctionTokenBase(AccessorType type)
        {
            this._type = type;
        }

        public FunctionTokenBase(AccessorType type, BuiltInFunctionId functionId)
        {
            this._type = type;
            this._functionId = functionId;
        }
    }

    /// <summary>
    /// Function call with a fixed argument count; its two content bytes are the built-in function
    /// id.
    /// </summary>
    internal class FunctionToken : FunctionTokenBase
    {
        public FunctionToken(AccessorType type)
            : base(type)
        {
        }

        public FunctionToken(AccessorType type, BuiltInFunctionId functionId)
            : base(type, functionId)
        {
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 2;
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                // Same mapping as the other tokens: Array, Reference and Value each give one
                // variant, anything else throws.
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.FuncA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Func;
                    case AccessorType.Value:
                        return FormulaTokenId.FuncV;
                    default:
                        throw new System.NotSupportedException();
                }
            }
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _functionId = (BuiltInFunctionId)context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16((ushort)_functionId);
        }

        /// <summary>
        /// Looks the function up by the enum name of its id and falls back to UnknownFunction when
        /// the document context has none, so the call expression still builds.
        /// </summary>
        internal override AlroRia.Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            string functionName = _functionId.ToString();
            AlroRia.Spreadsheet.Functions.Function function = context.Workbook.Document.Context.GetFunction(functionName, false);

            if (function == null)
                function = new Spreadsheet.Functions.UnknownFunction(functionName);

            // The maximum parameter count decides how many argument tokens are taken from the
            // context.
            int parameterCount = function.MaximumParameterCount;
            List<AlroRia.Spreadsheet.Expressions.Expression> arguments = new List<Spreadsheet.Expressions.Expression>();

            for (int argumentIndex = 0; argumentIndex < parameterCount; argumentIndex++)
            {
                FormulaToken token = context.PoppedArgument();
                AlroRia.Spreadsheet.Expressions.Expression argument = token.GetExpression(context);

                // A null argument expression is dropped, but only once the context's argument list
                // is empty; with arguments still left it throws InvalidOperationException.
                if (argument != null)
                    arguments.Add(argument);
                else
                {
                    if (context.Arguments.Count != 0)
                        throw new InvalidOperationException("null expression");
                }
            }

            // Arguments come out last first, so reversing restores source order: for a
            // two-parameter function after tokens A then B, the loop collects B, A and the call
            // receives A, B.
            arguments.Reverse();
            return new AlroRia.Spreadsheet.Expressions.FunctionInvokeExpression(function, arguments, context.Workbook.Document.Context);
        }
    }

    /// <summary>
    /// Wraps an inner expression; its two length bytes are carried through on read and write, while
    /// evaluation returns the wrapped expression.
    /// </summary>
    internal class MemAreaNToken : FormulaToken
    {
        private readonly AccessorType _type;

        public MemAreaNToken(AccessorType type)
        {
            this._type = type;
        }

        /// <summary>
        /// The length of the expression it wraps, 2 bytes; it stands for that expression.
        /// </summary>
        private ushort _cce;

        public override ushort GetLength(FormulaReadContextType formulaReadContextType) { return 2; }
        internal override void ReadContent(FormulaReadContext context) { _cce = context.ReadUInt16(); }
        public override void WriteContent(FormulaWriteContext context) { context.WriteUInt16(_cce); }
        /// <summary>
        /// Builds no expression of its own: it takes the next token from the context and returns
        /// that token's expression unchanged.
        /// </summary>
        internal override AlroRia.Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context) { return context.PoppedArgument().GetExpression(context); }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.MemAreaNA;
                    case AccessorType.Reference:
                        return FormulaTokenId.MemAreaN;
                    case AccessorType.Value:
                        return FormulaTokenId.MemAreaNV;
                    default:
                        throw new System.NotSupportedException();
                }
            }
        }
    }
}
