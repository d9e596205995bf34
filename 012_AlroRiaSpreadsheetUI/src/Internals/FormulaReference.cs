using System;
using System.ComponentModel;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// A reference of the edited formula (a cell, a range, whole rows or columns), shown on the
	/// grid as a coloured frame that can be moved and resized; every change rewrites its text in
	/// the formula.
	/// </summary>
	public abstract class FormulaReference : FormulaToken, INotifyPropertyChanged
	{
		private readonly Formula _formula;

		protected FormulaReference(Token token, Formula formula)
			: base(token.Text)
		{
			_formula = formula;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public abstract Worksheet Worksheet { get; }
		protected abstract Cell TopLeft { get; }
		public abstract int RowSpan { get; }
		public abstract int ColumnSpan { get; }
		public abstract bool IsFullRow { get; }
		public abstract bool IsFullColumn { get; }

		/// <summary>
		/// Row and column of the top-left cell, where the frame is placed on the grid.
		/// </summary>
		public int Row { get { return AsRangeAddress().TopLeft.Row; } }
		public int Column { get { return AsRangeAddress().TopLeft.Column; } }

		/// <summary>
		/// The reference without its sheet, such as A1 or $B$2:C4.
		/// </summary>
		protected abstract string Label { get; }

		public abstract void ToggleLock();
		internal abstract void Move(NavigationDirection direction, bool hold);
		internal abstract void Move(CellRelativeAddress offset);
		internal abstract void Extend(CellAddress address, ResizerType resizerType);
		internal abstract RangeAddress AsRangeAddress();

		/// <summary>
		/// The label, after the sheet name when the reference is on another sheet than the edited
		/// cell.
		/// </summary>
		protected string FullLabel
		{
			get { return _formula.QualifiedLabel(Worksheet, Label); }
		}

		/// <summary>
		/// Refreshes the bindings of the frame and writes the new text into the formula.
		/// </summary>
		protected void NotifyChanged()
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(null));
			_formula.OnReferenceChanged();
		}

		/// <summary>
		/// One step of a cell towards the direction: Down is one row further.
		/// </summary>
		protected static CellRelativeAddress GetOffset(NavigationDirection direction)
		{
			switch (direction)
			{
				case NavigationDirection.Up:
					return new CellRelativeAddress(-1, 0);
				case NavigationDirection.Down:
					return new CellRelativeAddress(1, 0);
				case NavigationDirection.Left:
					return new CellRelativeAddress(0, -1);
				case NavigationDirection.Right:
					return new CellRelativeAddress(0, 1);
				default:
					throw new NotSupportedException();
			}
		}
	}
}
