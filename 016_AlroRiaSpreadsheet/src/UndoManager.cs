using AlroRia.Core;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The changes of a workbook that can be undone and redone. A change is kept as a unit whose
	/// Do puts back the state before it; doing it records the opposite change, which goes to the
	/// other stack.
	/// </summary>
	public class UndoManager
	{
		private readonly Workbook _workbook;
		private readonly ObservableStack<IUndoUnit> _undoStack = new ObservableStack<IUndoUnit>();
		private readonly ObservableStack<IUndoUnit> _redoStack = new ObservableStack<IUndoUnit>();
		private bool _undoing;
		private bool _redoing;

		internal UndoManager(Workbook workbook)
		{
			_workbook = workbook;
		}

		public ObservableStack<IUndoUnit> UndoStack { get { return _undoStack; } }
		public ObservableStack<IUndoUnit> RedoStack { get { return _redoStack; } }

		/// <summary>
		/// The innermost scope still open, which gathers the units recorded meanwhile.
		/// </summary>
		internal UndoUnitScope OpenScope { get; set; }

		/// <summary>
		/// Keeps a change: in the open scope, else on the redo stack while undoing, else on the undo
		/// stack, where a new change (not a redone one) forgets what could be redone.
		/// </summary>
		public void Add(IUndoUnit unit)
		{
			if (!_workbook.IsUndoEnabled)
				return;
			if (OpenScope != null)
				OpenScope.Add(unit);
			else if (_undoing)
				_redoStack.Push(unit);
			else
			{
				_undoStack.Push(unit);
				if (!_redoing)
					_redoStack.Clear();
			}
		}

		/// <summary>
		/// Undoes the last change, or every change down to the given one.
		/// </summary>
		public void Undo(IUndoUnit upTo)
		{
			_undoing = true;
			try
			{
				Replay(_undoStack, upTo);
			}
			finally
			{
				_undoing = false;
			}
		}

		public void Redo(IUndoUnit upTo)
		{
			_redoing = true;
			try
			{
				Replay(_redoStack, upTo);
			}
			finally
			{
				_redoing = false;
			}
		}

		private void Replay(ObservableStack<IUndoUnit> stack, IUndoUnit upTo)
		{
			while (stack.Count > 0)
			{
				IUndoUnit unit = stack.Pop();
				using (new UndoUnitScope(this, unit.ToString()))
					unit.Do();
				if (upTo == null || unit == upTo)
					break;
			}
		}
	}
}
