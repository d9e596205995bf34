/*
 * Turns formula text into an expression tree in two passes. Tokenize first reads the whole text,
 * trying at each position a string, an error code, a reference, a number, a name, an operator and
 * then punctuation, in that order. Parse then walks the token list with _index by recursive
 * descent, one method per binding level, each calling the next tighter one. References become
 * reference objects as they are read. When Offset, Deleted or Moved are set, they rewrite the
 * references on the way. Each Parse call replaces the instance's state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Functions;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Parsing
{
	/// <summary>
	/// Reads formula text (without the leading "=") into tokens and then into an expression.
	/// Operators bind, from loosest to tightest: comparisons, &amp;, + -, * /, ^, %, unary + -,
	/// then the reference operators ":" and space; "," joins references only inside parentheses.
	/// </summary>
	public class GenericParser
	{
		/// <summary>
		/// A sheet prefix is a quoted name with doubled quotes, or a plain word, followed by "!".
		/// </summary>
		private const string SheetPattern = @"(?:'(?:[^']|'')+'|[A-Za-z_][\w\.]*)!";
		/// <summary>
		/// The pattern is one to three letters and then digits, each optionally locked with "$".
		/// IsValidPart checks the bounds.
		/// </summary>
		private const string CellPattern = @"\$?[A-Za-z]{1,3}\$?\d+";
		/// <summary>
		/// \G anchors the match at the position given to Match. The forms are a cell, cell:cell,
		/// column:column or row:row. The lookahead rejects a match followed by a word character,
		/// "(", ".", "!" or "$", so in LOG10( the LOG10 is left to be read as a function.
		/// </summary>
		private static readonly Regex ReferenceRegex = new Regex(@"\G(" + SheetPattern + @")?(" + CellPattern + "(?::" + CellPattern + @")?|\$?[A-Za-z]{1,3}:\$?[A-Za-z]{1,3}|\$?\d+:\$?\d+)(?![\w\(\.!\$])");
		/// <summary>
		/// The groups are the column lock, the letters, the row lock and the digits. "$B$3" gives
		/// "$","B","$","3". A row-only "$4" puts its "$" in group 1.
		/// </summary>
		private static readonly Regex PartRegex = new Regex(@"^(\$?)([A-Za-z]{0,3})(\$?)(\d*)$");
		/// <summary>
		/// The number has no sign, because signs are unary operators. It always uses "." as the
		/// decimal point: "1.", ".5", "2E-3".
		/// </summary>
		private static readonly Regex NumberRegex = new Regex(@"\G(?:\d+(?:\.\d*)?|\.\d+)(?:[eE][+-]?\d+)?");
		private static readonly Regex NameRegex = new Regex(@"\G[A-Za-z_\\][\w\.]*");
		private static readonly Regex StringRegex = new Regex("\\G\"(?:[^\"]|\"\")*\"");
		private static readonly Regex ErrorRegex = new Regex(@"\G#(?:NULL!|DIV/0!|VALUE!|REF!|NAME\?|NUM!|N/A)", RegexOptions.IgnoreCase);
		/// <summary>
		/// Two-character operators come first, so "&lt;=" is not read as "&lt;" followed by "=".
		/// </summary>
		private static readonly Regex OperatorRegex = new Regex(@"\G(?:<>|<=|>=|[-+*/^&=<>%:])");
		private static readonly string[] Comparisons = { "=", "<>", "<", "<=", ">", ">=" };

		/// <summary>
		/// The tokens of the formula being parsed and the index of the next one to read; Parse sets
		/// both.
		/// </summary>
		private List<Token> _tokens;
		private int _index;
		/// <summary>
		/// The sheet the formula is read on. Unprefixed references, names and the function context
		/// are resolved through it.
		/// </summary>
		private Worksheet _worksheet;

		/// <summary>
		/// How far the relative references are moved, as in a formula moved that far.
		/// </summary>
		internal CellRelativeAddress Offset { get; set; }

		// Whether the reference read last was moved by the offset off the sheet: it reads #REF!.
		private bool _offSheet;

		/// <summary>
		/// Whole rows or columns about to be deleted: a reference into them alone reads #REF!, and
		/// a range loses its rows or columns in them.
		/// </summary>
		internal FullRange Deleted { get; set; }

		/// <summary>
		/// Cut cells pasted MovedBy away on MovedTo, their rows turned into columns when
		/// MovedTransposed: a reference lying inside them refers to where they went.
		/// </summary>
		internal Range Moved { get; set; }
		internal CellRelativeAddress MovedBy { get; set; }
		internal Worksheet MovedTo { get; set; }
		internal bool MovedTransposed { get; set; }

		/// <summary>
		/// The worksheet whose cells the references' text is written for, when not the one the
		/// formula is read on: a formula moved to another sheet.
		/// </summary>
		internal Worksheet Owner { get; set; }

		/// <summary>
		/// The last token read; a StartToken before the first.
		/// </summary>
		public Token CurrentToken { get; protected set; }

		/// <summary>
		/// Cuts the text into tokens; spaces are dropped, marked on the token after them.
		/// </summary>
		public IList<Token> Tokenize(string text)
		{
			var tokens = new List<Token>();
			// Before anything is read, CurrentToken is reset; after the loop it holds the last
			// token.
			CurrentToken = new StartToken();
			int position = 0;
			bool space = false;
			while (position < text.Length)
			{
				// Spaces are skipped but remembered. In "A1:B5 B2:C3" the space marks the second
				// token, and ParseReferenceOperators then reads it as an intersection.
				if (char.IsWhiteSpace(text[position]))
				{
					position++;
					space = true;
					continue;
				}
				// ReadToken throws ParseException on text it cannot read, so tokenizing stops at
				// the first bad character.
				Token token = ReadToken(text, position);
				token.FollowsSpace = space;
				space = false;
				tokens.Add(token);
				CurrentToken = token;
				position += token.Length;
			}
			return tokens;
		}

		private static Token ReadToken(string text, int position)
		{
			Match match;
			char c = text[position];
			// The string token keeps its quotes and doubled quotes; ParsePrimary strips them.
			if (c == '"')
			{
				match = StringRegex.Match(text, position);
				if (!match.Success)
					throw new ParseException("Unterminated string", position);
				return new TextToken(TokenId.String, match.Value, position);
			}
			// A "#" must begin one of the seven error codes, in any case.
			if (c == '#')
			{
				match = ErrorRegex.Match(text, position);
				if (!match.Success)
					throw new ParseException("Unknown error value", position);
				return new TextToken(TokenId.Error, match.Value, position);
			}
			// References are tried before numbers and names, because "A1" would also match
			// NameRegex and "1:5" would otherwise read as the number 1. An out-of-bounds reference
			// such as A0 falls through and is read as a name.
			match = ReferenceRegex.Match(text, position);
			if (match.Success && match.Groups[2].Value.Split(':').All(IsValidPart))
				return new TextToken(TokenId.Reference, match.Value, position);
			match = NumberRegex.Match(text, position);
			if (match.Success)
				return new TextToken(TokenId.Number, match.Value, position);
			match = NameRegex.Match(text, position);
			if (match.Success)
			{
				// A name counts as a function only when "(" follows it directly; with a space in
				// between, it stays a name.
				int next = position + match.Length;
				if (next < text.Length && text[next] == '(')
					return new TextToken(TokenId.Function, match.Value, position);
				bool b;
				// TRUE or FALSE in any case becomes a Boolean token.
				return new TextToken(bool.TryParse(match.Value, out b) ? TokenId.Boolean : TokenId.Name, match.Value, position);
			}
			match = OperatorRegex.Match(text, position);
			if (match.Success)
				return new TextToken(TokenId.Operator, match.Value, position);
			// Single-character punctuation comes last. ";" has meaning only inside array
			// constants.
			switch (c)
			{
				case '(':
					return new TextToken(TokenId.OpenParenthesis, "(", position);
				case ')':
					return new TextToken(TokenId.CloseParenthesis, ")", position);
				case ',':
					return new TextToken(TokenId.Separator, ",", position);
				case ';':
					return new TextToken(TokenId.RowSeparator, ";", position);
				case '{':
					return new TextToken(TokenId.OpenBrace, "{", position);
				case '}':
					return new TextToken(TokenId.CloseBrace, "}", position);
			}
			throw new ParseException("Unexpected character '" + c + "'", position);
		}

		/// <summary>
		/// A cell, column or row part within the sheet's bounds (XFD, 1048576).
		/// </summary>
		private static bool IsValidPart(string part)
		{
			// The part is a piece of the address split at ":", such as "$B$3", "C" or "4".
			Match match = PartRegex.Match(part);
			string letters = match.Groups[2].Value, digits = match.Groups[4].Value;
			if (letters.Length > 0 && CellAddress.ParseColumnLabel(letters) > CellAddress.MaxColumnIndex)
				return false;
			long row;
			// The row is parsed as a long, so a huge row fails instead of overflowing. It is
			// 1-based here, hence MaxRowIndex + 1.
			return digits.Length == 0 || (long.TryParse(digits, out row) && row >= 1 && row <= CellAddress.MaxRowIndex + 1);
		}

		/// <summary>
		/// The expression of a formula of the worksheet; throws ParseException when the text is
		/// not a formula.
		/// </summary>
		public Expression Parse(string text, Worksheet worksheet)
		{
			// Every call replaces the state of the previous one.
			_worksheet = worksheet;
			_tokens = Tokenize(text).ToList();
			_index = 0;
			if (_tokens.Count == 0)
				throw new ParseException("Empty formula", 0);
			// Tokens left over fail the parse. "1 2" reports the "2", and a top-level "A1,B1"
			// reports the ",".
			Expression expression = ParseComparison();
			if (_index < _tokens.Count)
				throw Unexpected();
			return expression;
		}

		#region Recursive descent

		private Token Peek
		{
			get { return _index < _tokens.Count ? _tokens[_index] : null; }
		}

		private bool IsOperator(params string[] symbols)
		{
			return Peek != null && Peek.Type == TokenId.Operator && symbols.Contains(Peek.Text);
		}

		private Token Next()
		{
			// Running out of tokens, as in "1+", is reported at the end of the last token.
			if (_index >= _tokens.Count)
				throw new ParseException("Unexpected end of formula", _tokens.Count == 0 ? 0 : _tokens[_tokens.Count - 1].Position + _tokens[_tokens.Count - 1].Length);
			return _tokens[_index++];
		}

		private void Expect(TokenId type)
		{
			// At the end of the tokens, the missing token is reported after the last one. _tokens
			// is never empty here, because Parse rejects empty formulas.
			if (Peek == null || Peek.Type != type)
				throw Peek == null ? new ParseException("Missing " + type, _tokens.Last().Position + _tokens.Last().Length) : Unexpected();
			_index++;
		}

		/// <summary>
		/// Every caller makes sure a token remains, so Peek is not null here.
		/// </summary>
		private ParseException Unexpected()
		{
			return new ParseException("Unexpected '" + Peek.Text + "'", Peek.Position);
		}

		/// <summary>
		/// Comparisons bind loosest and group from the left, so 1&lt;2=TRUE means (1&lt;2)=TRUE.
		/// </summary>
		private Expression ParseComparison()
		{
			Expression left = ParseBinary(0);
			while (IsOperator(Comparisons))
			{
				string symbol = Next().Text;
				left = new BinaryExpression(ToOperator(symbol), left, ParseBinary(0));
			}
			return left;
		}

		// Levels above comparison, loosest first: &, + -, * /, ^.
		private static readonly string[][] Levels = { new[] { "&" }, new[] { "+", "-" }, new[] { "*", "/" }, new[] { "^" } };

		/// <summary>
		/// Each level reads operands at the next tighter level and loops, so operators group from
		/// the left: 1-2-3 is -4 and 2^3^2 is (2^3)^2 = 64. Unary minus binds tighter than ^, so
		/// -2^2 is 4.
		/// </summary>
		private Expression ParseBinary(int level)
		{
			if (level == Levels.Length)
				return ParsePercent();
			Expression left = ParseBinary(level + 1);
			while (IsOperator(Levels[level]))
			{
				string symbol = Next().Text;
				left = new BinaryExpression(ToOperator(symbol), left, ParseBinary(level + 1));
			}
			return left;
		}

		/// <summary>
		/// Only symbols from Levels or Comparisons reach here, so the default case stands for
		/// "&gt;=".
		/// </summary>
		private static BinaryOperatorType ToOperator(string symbol)
		{
			switch (symbol)
			{
				case "&": return BinaryOperatorType.Concatenate;
				case "+": return BinaryOperatorType.Add;
				case "-": return BinaryOperatorType.Subtract;
				case "*": return BinaryOperatorType.Multiply;
				case "/": return BinaryOperatorType.Divide;
				case "^": return BinaryOperatorType.Power;
				case "=": return BinaryOperatorType.Equals;
				case "<>": return BinaryOperatorType.NotEquals;
				case "<": return BinaryOperatorType.LessThan;
				case "<=": return BinaryOperatorType.LessThanOrEquals;
				case ">": return BinaryOperatorType.GreaterThan;
				default: return BinaryOperatorType.GreaterThanOrEquals;
			}
		}

		/// <summary>
		/// "%" can repeat (50%% is 0.005), and it applies after the sign, so -50% is (-50)%.
		/// </summary>
		private Expression ParsePercent()
		{
			Expression expression = ParseUnary();
			while (IsOperator("%"))
			{
				Next();
				expression = new PostfixUnaryExpression(UnaryOperatorType.Percent, expression);
			}
			return expression;
		}

		/// <summary>
		/// This recurses, so "--1" is Minus(Minus(1)).
		/// </summary>
		private Expression ParseUnary()
		{
			if (IsOperator("-", "+"))
			{
				var operatorType = Next().Text == "-" ? UnaryOperatorType.Minus : UnaryOperatorType.Plus;
				return new PrefixUnaryExpression(operatorType, ParseUnary());
			}
			return ParseReferenceOperators();
		}

		/// <summary>
		/// The right side of ":" is a primary, so ":" binds tighter than every other operator. A
		/// space acts as intersection only when the next token can start a reference and the left
		/// side can be one. A space in "1 +2" therefore changes nothing.
		/// </summary>
		private Expression ParseReferenceOperators()
		{
			Expression left = ParsePrimary();
			while (true)
			{
				if (IsOperator(":"))
				{
					Next();
					left = new BinaryExpression(BinaryOperatorType.Range, left, ParsePrimary());
				}
				else if (Peek != null && Peek.FollowsSpace && StartsReference(Peek) && IsReference(left))
					left = new BinaryExpression(BinaryOperatorType.Intersection, left, ParsePrimary());
				else
					return left;
			}
		}

		private static bool StartsReference(Token token)
		{
			return token.Type == TokenId.Reference || token.Type == TokenId.Name || token.Type == TokenId.Function || token.Type == TokenId.OpenParenthesis;
		}

		/// <summary>
		/// These are expression kinds that may evaluate to a reference, including the results of
		/// the reference operators.
		/// </summary>
		private static bool IsReference(Expression expression)
		{
			return expression is ReferenceExpression || expression is NameExpression || expression is FunctionInvokeExpression
				|| expression is ParenthesizedExpression || (expression is BinaryExpression && ((BinaryExpression)expression).Operator >= BinaryOperatorType.Range);
		}

		private Expression ParsePrimary()
		{
			Token token = Next();
			switch (token.Type)
			{
				case TokenId.Number:
					// The number is always parsed with the invariant culture, whatever the current
					// one is; the written text is kept with the constant.
					return new DoubleConstantExpression(token.Text, double.Parse(token.Text, NumberStyles.Float, CultureInfo.InvariantCulture));
				case TokenId.String:
					// The outer quotes are dropped and doubled quotes are undone: "say ""hi"""
					// becomes say "hi".
					return new StringConstantExpression(token.Text.Substring(1, token.Text.Length - 2).Replace("\"\"", "\""));
				case TokenId.Boolean:
					return new BooleanConstantExpression(bool.Parse(token.Text));
				case TokenId.Error:
					return new ErrorExpression(Values.ParseError(token.Text));
				case TokenId.Reference:
					// _offSheet is reset for each reference. When a relative part moved by Offset
					// leaves the sheet, the whole reference becomes #REF!, as A1 does when moved
					// one row up.
					_offSheet = false;
					Expression reference = ToReference(token);
					return _offSheet ? new ErrorExpression(Errors.RefError) : reference;
				case TokenId.Name:
					return new NameExpression(_worksheet.Workbook, token.Text);
				case TokenId.Function:
					return ParseFunction(token);
				case TokenId.OpenParenthesis:
					{
						// Inside parentheses a comma joins references as a union, so (A1,B2) is
						// one operand.
						Expression inner = ParseComparison();
						while (Peek != null && Peek.Type == TokenId.Separator)
						{
							Next();
							inner = new BinaryExpression(BinaryOperatorType.Union, inner, ParseComparison());
						}
						Expect(TokenId.CloseParenthesis);
						return new ParenthesizedExpression(inner);
					}
				case TokenId.OpenBrace:
					return ParseArray();
			}
			// Stepping back makes the error name the token just read, such as a leading ")" or
			// "*".
			_index--;
			throw Unexpected();
		}

		/// <summary>
		/// Arguments are separated by ","; an empty one is a MissingExpression. An unknown name
		/// gives an UnknownFunction, computed as #NAME?.
		/// </summary>
		private Expression ParseFunction(Token name)
		{
			// ReadToken makes a Function token only when "(" follows it, so this Expect always
			// succeeds.
			Expect(TokenId.OpenParenthesis);
			var arguments = new List<Expression>();
			// "F()" has no arguments. "F(,)" has two MissingExpressions, and "F(1,)" has 1 and a
			// MissingExpression.
			if (Peek != null && Peek.Type == TokenId.CloseParenthesis)
				Next();
			else
			{
				while (true)
				{
					bool empty = Peek != null && (Peek.Type == TokenId.Separator || Peek.Type == TokenId.CloseParenthesis);
					arguments.Add(empty ? new MissingExpression() : ParseComparison());
					if (Peek != null && Peek.Type == TokenId.Separator)
						Next();
					else
					{
						Expect(TokenId.CloseParenthesis);
						break;
					}
				}
			}
			SpreadsheetContext context = _worksheet.Workbook.Document.Context;
			// An unknown function keeps its name in upper case.
			Function function = context.GetFunction(name.Text, false) ?? new UnknownFunction(name.Text.ToUpperInvariant());
			return new FunctionInvokeExpression(function, arguments, context);
		}

		/// <summary>
		/// {1,2;3,4}: constants, a number possibly signed, rows separated by ";".
		/// </summary>
		private Expression ParseArray()
		{
			var rows = new List<List<Expression>> { new List<Expression>() };
			while (true)
			{
				// A sign may only prefix an element. A signed element is evaluated at once and
				// stored as a number constant with its text, so {-1,2} holds -1.
				Expression element = IsOperator("-", "+") ? ParseUnary() : ParsePrimary();
				if (element is PrefixUnaryExpression)
				{
					object value = element.Evaluate(null);
					element = new DoubleConstantExpression(element.ToString(), (double)value);
				}
				// Only constants are allowed, so {A1} fails.
				if (!(element is ConstantExpression))
					throw new ParseException("Array elements must be constants", Peek == null ? 0 : Peek.Position);
				rows.Last().Add(element);
				// After each element, "}" ends the array, ";" starts a new row and "," continues
				// the row.
				Token token = Next();
				if (token.Type == TokenId.CloseBrace)
					return new ArrayExpression(rows);
				if (token.Type == TokenId.RowSeparator)
					rows.Add(new List<Expression>());
				else if (token.Type != TokenId.Separator)
				{
					_index--;
					throw Unexpected();
				}
			}
		}

		private Expression ToReference(Token token)
		{
			string text = token.Text;
			Worksheet referred = _worksheet;
			// LastIndexOf is used because a quoted sheet name may itself contain "!", as in
			// 'A!B'!C1.
			int bang = text.LastIndexOf('!');
			if (bang >= 0)
			{
				string sheetName = text.Substring(0, bang);
				if (sheetName.StartsWith("'"))
					sheetName = sheetName.Substring(1, sheetName.Length - 2).Replace("''", "'");
				// An unknown sheet throws ParseException instead of giving #REF!.
				referred = _worksheet.Workbook.Sheets[sheetName] as Worksheet;
				if (referred == null)
					throw new ParseException("Unknown sheet '" + sheetName + "'", token.Position);
				text = text.Substring(bang + 1);
			}
			string[] parts = text.Split(':');
			// Deletions apply only to references on the deleted sheet. TakeOutDeleted rewrites
			// parts in place, and when nothing is left the reference is #REF!.
			if (Deleted != null && referred == Deleted.Worksheet && !TakeOutDeleted(parts))
				return new ErrorExpression(Errors.RefError);
			// Deletions are handled before moves. When FollowMoved rewrites the parts, the
			// reference points into MovedTo; Offset is applied to the rewritten parts afterwards.
			if (Moved != null && referred == Moved.Worksheet && FollowMoved(parts))
				referred = MovedTo;
			Match first = PartRegex.Match(parts[0]);
			// A single part is always a cell, because the regex reads row and column references
			// only in pairs.
			if (parts.Length == 1)
				return new CellReferenceExpression(ToCellReference(referred, first), Owner ?? _worksheet);
			Match last = PartRegex.Match(parts[1]);
			RangeReference reference;
			// No digits means whole columns ("A:C"), no letters means whole rows ("1:5"), and
			// anything else is a cell range.
			if (first.Groups[4].Value.Length == 0)
				reference = new FullColumnRangeReference(ToColumnReference(referred, first), ToColumnReference(referred, last));
			else if (first.Groups[2].Value.Length == 0)
				reference = new FullRowRangeReference(ToRowReference(referred, first), ToRowReference(referred, last));
			else
				reference = new MultiCellsRangeReference(ToCellReference(referred, first), ToCellReference(referred, last));
			return new RangeReferenceExpression(reference, Owner ?? _worksheet);
		}

		/// <summary>
		/// Puts in the parts of a reference ("A1", "$B$3", "C", "4") the first and last rows (or
		/// columns) left after the deleted ones; false when none is left.
		/// </summary>
		private bool TakeOutDeleted(string[] parts)
		{
			// Deleted holds whole rows when it is a FullRowRange and whole columns otherwise.
			bool rows = Deleted is FullRowRange;
			var matches = parts.Select(p => PartRegex.Match(p)).ToList();
			// A reference without the deleted kind of part is untouched, such as "A:C" when rows
			// are deleted.
			if (matches[0].Groups[rows ? 4 : 2].Length == 0)
				return true;
			// The indexes are 0-based: a row is its digits minus 1, a column is its parsed label.
			var indexes = matches.Select(m => rows ? int.Parse(m.Groups[4].Value) - 1 : CellAddress.ParseColumnLabel(m.Groups[2].Value)).ToList();
			RangeAddress deleted = Deleted.Address;
			int deletedFirst = rows ? deleted.TopLeft.Row : deleted.TopLeft.Column, deletedLast = rows ? deleted.BottomRight.Row : deleted.BottomRight.Column;
			int low = indexes.Min(), first = low, last = indexes.Max();
			// With rows 3 to 5 deleted (indexes 2–4), A4:B8 becomes A6:B8. A3:A5 and A4 have
			// nothing left and give #REF!.
			if (deletedFirst <= first && first <= deletedLast)
				first = deletedLast + 1;
			if (deletedFirst <= last && last <= deletedLast)
				last = deletedFirst - 1;
			if (first > last)
				return false;
			for (int i = 0; i < parts.Length; i++)
			{
				Match m = matches[i];
				// The part that held the lower index gets the new first and the other part gets
				// the new last, so a reversed B8:A4 is handled too.
				int index = indexes[i] == low ? first : last;
				// The locks and the other coordinate are kept as written.
				parts[i] = m.Groups[1].Value + (rows ? m.Groups[2].Value : CellAddress.GetColumnLabel(index)) + m.Groups[3].Value + (rows ? (index + 1).ToString() : m.Groups[4].Value);
			}
			return true;
		}

		/// <summary>
		/// Puts in the parts of a reference ("A1", "$B$3", "C", "4") lying inside the moved cells
		/// the cells they went to, with the same locks; whole columns (rows) only when whole
		/// columns (rows) were moved. False when the reference is not inside them.
		/// </summary>
		private bool FollowMoved(string[] parts)
		{
			var matches = parts.Select(p => PartRegex.Match(p)).ToList();
			// Whole-column references follow only whole-column moves, and whole-row references
			// follow only whole-row moves. Cell references follow any moved block that contains
			// them.
			if (matches.All(m => m.Groups[4].Length == 0) ? !(Moved is FullColumnRange)
				: matches.All(m => m.Groups[2].Length == 0) ? !(Moved is FullRowRange)
				: matches.Any(m => m.Groups[2].Length == 0 || m.Groups[4].Length == 0))
				return false;
			CellAddress topLeft = Moved.Address.TopLeft;
			// A missing row or column is taken from the block's corner, so only the coordinate
			// that is given is checked for containment.
			var addresses = matches.Select(m => new CellAddress(m.Groups[4].Length == 0 ? topLeft.Row : int.Parse(m.Groups[4].Value) - 1,
				m.Groups[2].Length == 0 ? topLeft.Column : CellAddress.ParseColumnLabel(m.Groups[2].Value))).ToList();
			// Every part must lie in the block. When the block is A1:B2, the reference A1:C3 stays
			// as it is.
			if (!addresses.All(a => Moved.Address.Contains(a)))
				return false;
			for (int i = 0; i < parts.Length; i++)
			{
				Match m = matches[i];
				CellRelativeAddress offset = addresses[i] - topLeft;
				// The new place is the block's corner plus MovedBy plus the part's offset in the
				// block, with the row and column offsets swapped when transposed. B3 in A1:B3,
				// transposed and moved four rows down, becomes C6.
				CellAddress moved = topLeft + MovedBy + (MovedTransposed ? new CellRelativeAddress(offset.Column, offset.Row) : offset);
				// Locks are kept, and a missing part stays missing.
				parts[i] = m.Groups[1].Value + (m.Groups[2].Length == 0 ? "" : CellAddress.GetColumnLabel(moved.Column))
					+ m.Groups[3].Value + (m.Groups[4].Length == 0 ? "" : (moved.Row + 1).ToString());
			}
			return true;
		}

		private CellReference ToCellReference(Worksheet worksheet, Match part)
		{
			return new StaticCellReference(ToRowReference(worksheet, part), ToColumnReference(worksheet, part));
		}

		private RowReference ToRowReference(Worksheet worksheet, Match part)
		{
			// A row is absolute when "$" precedes its digits. For a row-only part like "$4",
			// PartRegex puts the "$" in group 1.
			bool isAbsolute = part.Groups[3].Length > 0 || part.Groups[2].Length == 0 && part.Groups[1].Length > 0;
			// Relative rows move by Offset.Row: A2 with an offset of three rows gives A5.
			int index = int.Parse(part.Groups[4].Value) - 1 + (isAbsolute ? 0 : Offset.Row);
			// Once set, _offSheet stays set for the rest of the reference. The index is then
			// replaced by 0, so the Rows indexer gets a valid one, and ParsePrimary turns the
			// reference into #REF!.
			_offSheet |= !isAbsolute && !worksheet.Rows.ValidIndex(index);
			return new AnchoredRowReference(worksheet.Rows[_offSheet ? 0 : index], isAbsolute);
		}

		private ColumnReference ToColumnReference(Worksheet worksheet, Match part)
		{
			// A column is absolute when "$" precedes its letters.
			bool isAbsolute = part.Groups[1].Length > 0;
			// Relative columns move by Offset.Column; leaving the sheet is handled as for rows.
			int index = CellAddress.ParseColumnLabel(part.Groups[2].Value) + (isAbsolute ? 0 : Offset.Column);
			_offSheet |= !isAbsolute && !worksheet.Columns.ValidIndex(index);
			return new AnchoredColumnReference(worksheet.Columns[_offSheet ? 0 : index], isAbsolute);
		}

		#endregion
	}
}
