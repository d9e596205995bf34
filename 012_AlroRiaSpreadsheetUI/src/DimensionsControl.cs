namespace AlroRia.Spreadsheet.UI {
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// The header of the rows or columns of a worksheet fragment. Its items are the rows or
	/// columns. A press on a header selects it and a drag from there extends the selection; a
	/// press on the border after a header drags that border to resize.
	/// </summary>
	internal abstract class DimensionsControl : ItemsControl {
		private Dimension _capturedDimension;
		private Dimension _draggedBorder;
		private Point _dragStart;

		protected IWorksheetFragment Fragment {
			get { return SpreadsheetElement.GetWorksheetFragment(this); }
		}

		protected bool IsEmpty {
			get { return ItemsSource == null || !ItemsSource.Cast<object>().Any(); }
		}

		protected Typeface GetTypeFace() {
			return new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
		}

		/// <summary>
		/// Ctrl adds the header to the selection, Ctrl+Shift takes it out of it.
		/// </summary>
		protected static MergeType GetMergeType() {
			if ((Keyboard.Modifiers & ModifierKeys.Control) == 0) return MergeType.None;
			return (Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? MergeType.Subtract : MergeType.Add;
		}

		protected Dimension GetItemAt(Point position) {
			IEnumerable<Dimension> items = ItemsSource as IEnumerable<Dimension>;
			if (items == null) return null;
			return items.FirstOrDefault(d => GetRect(d).Contains(position));
		}

		/// <summary>
		/// Later moves of the mouse extend the selection from d until the button is released.
		/// </summary>
		protected void CaptureDimension(Dimension d) {
			_capturedDimension = d;
			CaptureMouse();
		}

		protected abstract Rect GetRect(Dimension dimension);
		protected abstract DimensionHit GetHit(Point position);
		protected abstract void SelectDimension(Dimension d, MouseButton changedButton);
		protected abstract void OnMouseDimension(Dimension dimension);
		protected abstract void DragDimension(Dimension borderDimension, Vector vector);
		protected abstract void FinishDragDimension(Dimension borderDimension);

		protected override void OnMouseDown(MouseButtonEventArgs e) {
			base.OnMouseDown(e);
			if (IsEmpty || e.ClickCount > 1) return;
			DimensionHit hit = GetHit(e.GetPosition(this));
			if (hit == null) return;
			if (hit.BorderDimesion != null) {
				_draggedBorder = hit.BorderDimesion;
				_dragStart = e.GetPosition(this);
				CaptureMouse();
			}
			else SelectDimension(hit.Dimension, e.ChangedButton);
			e.Handled = true;
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (_draggedBorder != null) {
				Point position = e.GetPosition(this);
				DragDimension(_draggedBorder, position - _dragStart);
				_dragStart = position;
			}
			else if (_capturedDimension != null) OnMouseDimension(_capturedDimension);
		}

		protected override void OnMouseUp(MouseButtonEventArgs e) {
			base.OnMouseUp(e);
			if (_draggedBorder != null) FinishDragDimension(_draggedBorder);
			_draggedBorder = null;
			_capturedDimension = null;
			if (IsMouseCaptured) ReleaseMouseCapture();
		}
	}
}
