using System;
using AlroRia.Core;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// A change undone by an action that puts the previous state back.
	/// </summary>
	internal class ActionUndoUnit : IUndoUnit
	{
		private readonly Action _undo;

		public ActionUndoUnit(Action undo)
		{
			_undo = undo;
		}

		public void Do()
		{
			_undo();
		}

		public bool Merge(IUndoUnit unit)
		{
			return false;
		}
	}
}
