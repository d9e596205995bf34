/*
 * Holds a formula as a stack of tokens in byte-stream order, with the last token on top. Read
 * fills the stack from a reader, and GetFormulaValue builds it from an expression. The write
 * methods emit the tokens bottom-up, then any trailing data of complex tokens. GetExpression pops
 * the top token and hands it the rest of the stack, so reading the expression changes the stored
 * tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using AlroRia.Spreadsheet.Formats.Biff;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    abstract class ParsedFormulaBase
    {
        /// <summary>
        /// The bottom of the stack is the first token in the stream; enumerating a Stack yields the
        /// top first, hence the Reverse calls below.
        /// </summary>
        private Stack<FormulaToken> _tokens = new Stack<FormulaToken>();

        protected ParsedFormulaBase()
        {
        }

        /// <summary>
        /// This is the cell that built tokens take their references relative to; each subclass
        /// chooses it.
        /// </summary>
        protected abstract Cell GetReferenceCell(Cell cell);

        public int TokenCount
        {
            get { return _tokens.Count; }
        }


        /// <summary>
        /// The ushort prefix counts token bytes only and excludes the trailing data of complex
        /// tokens written afterwards.
        /// </summary>
        protected void WriteCell(FormulaWriteContext formulaWriteContext)
        {
            var length = TotalTokenByteLength(formulaWriteContext.Type);
            formulaWriteContext.Writer.Write(length);

            WriteNamed(formulaWriteContext);
        }

        public void WriteNamed(FormulaWriteContext formulaWriteContext)
        {
            // Keep track of any complex tokens so that we
            // can serialize the variable length data afterwards
            List<ComplexFormulaToken> cts = new List<ComplexFormulaToken>();
            // Reverse yields the tokens bottom-to-top, so they come out in the order Read consumed
            // them.
            foreach (var token in _tokens.Reverse())
            {
                // Write the token data
                token.Write(formulaWriteContext);

                if (token is ComplexFormulaToken)
                    cts.Add((ComplexFormulaToken)token);
            }

            // Now write any post data
            foreach (var ct in cts)
            {
                // Trailing data goes after all tokens, in token order, matching how Read collects
                // it.
                ct.WriteAfter(formulaWriteContext.Writer);
            }
        }

        protected void WriteNoLength(FormulaWriteContext formulaWriteContext)
        {
            // Keep track of any complex tokens so that we
            // can serialize the variable length data afterwards
            List<ComplexFormulaToken> cts = new List<ComplexFormulaToken>();
            foreach (var token in _tokens.Reverse())
            {
                // Write the token data
                token.Write(formulaWriteContext);

                if (token is ComplexFormulaToken)
                    cts.Add((ComplexFormulaToken)token);
            }

            // Now write any post data
            foreach (var ct in cts)
            {
                ct.WriteAfter(formulaWriteContext.Writer);
            }
        }

        internal static T GetFormulaValue<T>(BiffWriterWorkbookContext context, Expression expression, Cell cell) where T : ParsedFormulaBase, new()
        {
            var pformula = new T();

            // A null expression yields an empty formula, whose TotalTokenByteLength is 0.
            if (expression != null)
            {
                var builder = new FormulaTokenBuilder(context, AccessorType.Value, pformula, cell, pformula.GetReferenceCell(cell));
                builder.Apply(expression);

                pformula._tokens = builder.Tokens;
            }
            else
            {
                // Create a blank stack bc we don't have a formula to do...
                pformula._tokens = new Stack<FormulaToken>();
            }

            return pformula;
        }

        public Expression GetExpression(BiffReaderWorksheetContext context, Cell target)
        {
            // This is only an assertion; on an empty stack, Pop throws InvalidOperationException.
            Contract.Assert(_tokens.Count > 0);
            FormulaToken token = _tokens.Pop();

            // The popped token is the last one in the stream, and it receives the remaining stack
            // through the evaluation context.
            Expression expression = token.GetExpression(new FormulaEvaluationContext(context, _tokens, target));

            return expression;
        }

        internal IEnumerable<FormulaToken> GetTokens()
        {
            // Copying a stack lists the top first; reversing restores stream order and leaves the
            // stored stack intact.
            List<FormulaToken> tokens = new List<FormulaToken>(_tokens);
            tokens.Reverse();

            return tokens;
        }

        protected void Read(FormulaReadContext context, ushort formulaLength)
        {
            _tokens = new Stack<FormulaToken>();

            var tokenReader = new FormulaTokenReader(context);

            int rlen = 0;

            List<ComplexFormulaToken> cts = new List<ComplexFormulaToken>();
            // Only token bytes count toward formulaLength; the trailing data of complex tokens is
            // read after the loop.
            while (rlen < formulaLength)
            {
                long spos = context.Reader.BaseStream.Position;
                int trlen = rlen;

                FormulaToken token = tokenReader.ReadToken();
                // Each token takes one byte beyond GetLength; for example, a token with GetLength
                // 4 advances rlen by 5.
                rlen += token.GetLength(context.Type) + 1;

                long epos = context.Reader.BaseStream.Position;
                // This checks that ReadToken consumed exactly the bytes GetLength reports, which
                // keeps the loop count in step with the stream.
                Contract.Assert((epos - spos) == (rlen - trlen));

                _tokens.Push(token);

                if (token is ComplexFormulaToken)
                    cts.Add((ComplexFormulaToken)token);
            }


            foreach (var ct in cts)
            {
                ct.ReadAfter(context.Reader);
            }
        }

        public Expression GetExpression(BiffReaderWorkbookContext context)
        {
            // Unlike the worksheet overloads, an empty formula returns null here instead of
            // failing.
            if (_tokens.Count == 0)
                return null;

            var workbook = context.Workbook;

            Contract.Assert(_tokens.Count > 0);
            FormulaToken token = _tokens.Pop();

            Expression expression = token.GetExpression(new FormulaEvaluationContext(context, _tokens, workbook));

            return expression;
        }

        public ushort TotalTokenByteLength(FormulaReadContextType type)
        {
            Contract.Assert(_tokens != null);
            // Each token contributes its GetLength plus one byte; for example, lengths 2, 0 and 4
            // give 6 + 3 = 9. The ushort cast wraps any total above 65535.
            int length = _tokens.Sum(t => t.GetLength(type)) + _tokens.Count;

            return (ushort)(length);
        }

        public override string ToString()
        {
            // Because stack enumeration starts at the top, tokens are shown in reverse stream
            // order.
            return GetType().Name + " {" + String.Join(",", _tokens.Select(t => t.ToString()).ToList().ToArray()) + "}";
        }

        public Expression GetExpression(BiffReaderWorksheetContext context, CFFormulaContext target)
        {
            Contract.Assert(_tokens.Count > 0);
            // This works like the Cell overload, but the evaluation context receives a
            // CFFormulaContext wrapping the target cell.
            FormulaToken token = _tokens.Pop();

            Expression expression = token.GetExpression(new FormulaEvaluationContext(context, _tokens, target));

            return expression;
        }
    }
}
