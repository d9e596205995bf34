using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The text of an edited cell cut into tokens, with the references found in it. The hot range
	/// is the caret or selection of the editor; the active reference is the one it lies in, which
	/// a click on the grid replaces and a drag extends.
	/// </summary>
	public class Formula : INotifyPropertyChanged
	{
		// Characters after which a click on the grid inserts a reference, e.g. "=SUM(" or "=A1+".
		private const string PointPrecedents = "=(,;+-*/^&<>";

		private readonly List<FormulaToken> _tokens = new List<FormulaToken>();
		private readonly ObservableCollection<FormulaReference> _references = new ObservableCollection<FormulaReference>();
		private FormulaReference _activeReference;
		private int _hotStart, _hotEnd;
		private bool _parsing;

		internal Formula(Worksheet worksheet)
		{
			Worksheet = worksheet;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The sheet of the edited cell; references to other sheets name theirs.
		/// </summary>
		public Worksheet Worksheet { get; private set; }

		internal IEnumerable<FormulaToken> Tokens
		{
			get { return _tokens; }
		}

		public ObservableCollection<FormulaReference> References
		{
			get { return _references; }
		}

		public FormulaReference ActiveReference
		{
			get { return _activeReference; }
			private set
			{
				if (_activeReference == value)
					return;
				_activeReference = value;
				NotifyPropertyChanged("ActiveReference");
			}
		}

		public string Text
		{
			get { return string.Concat(_tokens.Select(t => t.Text)); }
		}

		/// <summary>
		/// Whether a click on a cell goes into the formula: the hot range is in a reference, or
		/// follows "=", an operator, "(" or a separator.
		/// </summary>
		internal bool AcceptsPoint
		{
			get
			{
				if (ActiveReference != null)
					return true;
				string text = Text;
				if (!text.StartsWith("="))
					return false;
				string before = text.Substring(0, Math.Min(_hotStart, text.Length)).TrimEnd();
				return before.Length > 0 && PointPrecedents.IndexOf(before[before.Length - 1]) >= 0;
			}
		}

		/// <summary>
		/// Rebuilds the tokens from the text. Text that is not a formula, or cannot be cut into
		/// tokens, stays one token without references.
		/// </summary>
		internal void Parse(string text)
		{
			_parsing = true;
			try
			{
				_tokens.Clear();
				_references.Clear();
				ActiveReference = null;
				IList<Token> tokens = null;
				if (text.StartsWith("="))
				{
					try
					{
						tokens = new GenericParser().Tokenize(text.Substring(1));
					}
					catch (ParseException)
					{
					}
				}
				if (tokens == null)
				{
					_tokens.Add(new FormulaToken(text));
					return;
				}
				int position = 1;
				_tokens.Add(new FormulaToken("="));
				foreach (Token token in tokens)
				{
					int start = token.Position + 1;
					// The spaces the tokenizer skipped stay in the text.
					if (start > position)
						_tokens.Add(new FormulaToken(text.Substring(position, start - position)));
					FormulaReference reference = token.Type == TokenId.Reference ? CreateReference(token) : null;
					if (reference != null)
					{
						_tokens.Add(reference);
						_references.Add(reference);
					}
					else
						_tokens.Add(new FormulaToken(token.Text));
					position = start + token.Length;
				}
				if (position < text.Length)
					_tokens.Add(new FormulaToken(text.Substring(position)));
			}
			finally
			{
				_parsing = false;
			}
		}

		/// <summary>
		/// A reference to an unknown sheet gives null and stays plain text.
		/// </summary>
		private FormulaReference CreateReference(Token token)
		{
			Expression expression;
			try
			{
				expression = new GenericParser().Parse(token.Text, Worksheet);
			}
			catch (ParseException)
			{
				return null;
			}
			var cell = expression as CellReferenceExpression;
			if (cell != null)
				return new FormulaCellsReference(token, cell.Reference, this);
			RangeReference range = ((RangeReferenceExpression)expression).Reference;
			if (range is FullColumnRangeReference)
				return new FormulaColumnsReference(token, (FullColumnRangeReference)range, this);
			if (range is FullRowRangeReference)
				return new FormulaRowsReference(token, (FullRowRangeReference)range, this);
			return new FormulaCellsReference(token, (CellsRangeReference)range, this);
		}

		/// <summary>
		/// Follows the caret or selection of the editor (indices in the whole text, "=" included).
		/// A caret at the start of a reference is not in it; one at its end is.
		/// </summary>
		internal void updateHotReference(int start, int end)
		{
			_hotStart = Math.Min(start, end);
			_hotEnd = Math.Max(start, end);
			FormulaReference hot = null;
			int position = 0;
			foreach (FormulaToken token in _tokens)
			{
				int next = position + token.Text.Length;
				if (token is FormulaReference && position <= _hotStart && _hotEnd <= next && _hotEnd > position)
				{
					hot = (FormulaReference)token;
					break;
				}
				position = next;
			}
			ActiveReference = hot;
		}

		/// <summary>
		/// Puts a reference to the cell in place of the active reference, or else at the hot range.
		/// </summary>
		public void ActivateCellReference(Cell cell)
		{
			Activate(cell.Address.Label, cell.Worksheet);
		}

		/// <summary>
		/// Same as ActivateCellReference with the whole column, e.g. C:C.
		/// </summary>
		public void ActivateColumnReference(Column column)
		{
			Activate(column.Label + ":" + column.Label, column.Worksheet);
		}

		private void Activate(string label, Worksheet worksheet)
		{
			label = QualifiedLabel(worksheet, label);
			string text = Text;
			int start = Math.Min(_hotStart, text.Length), end = Math.Min(_hotEnd, text.Length);
			if (ActiveReference != null)
			{
				start = StartOf(ActiveReference);
				end = start + ActiveReference.Text.Length;
			}
			Parse(text.Substring(0, start) + label + text.Substring(end));
			NotifyPropertyChanged("Text");
			_hotStart = start;
			_hotEnd = start + label.Length;
			ActiveReference = _references.FirstOrDefault(r => StartOf(r) == start);
		}

		private int StartOf(FormulaToken token)
		{
			return _tokens.TakeWhile(t => t != token).Sum(t => t.Text.Length);
		}

		/// <summary>
		/// The label, after the sheet name and "!" for another sheet than the edited cell's; a name
		/// other than a plain word is quoted, e.g. 'My sheet'!A1.
		/// </summary>
		internal string QualifiedLabel(Worksheet worksheet, string label)
		{
			return worksheet == Worksheet ? label : AlroRia.Spreadsheet.Internals.ReferenceText.QuoteSheetName(worksheet.Name) + "!" + label;
		}

		/// <summary>
		/// A reference moved or resized: the text changes, and the reference stays active.
		/// </summary>
		internal void OnReferenceChanged()
		{
			if (_parsing)
				return;
			var active = ActiveReference;
			NotifyPropertyChanged("Text");
			if (active != null)
				ActiveReference = active;
		}

		private void NotifyPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
