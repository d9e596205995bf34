using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// A drag of one side handle of a ResizeAdorner: the change of the mouse position and the side
	/// dragged.
	/// </summary>
	public class DragSideDeltaEventArgs : RoutedEventArgs
	{
		public DragSideDeltaEventArgs(double horizontalChange, double verticalChange, Dock dragSide)
			: base(ResizeAdorner.DragSideDeltaEvent)
		{
			HorizontalChange = horizontalChange;
			VerticalChange = verticalChange;
			DragSide = dragSide;
		}

		public double HorizontalChange { get; private set; }
		public double VerticalChange { get; private set; }
		public Dock DragSide { get; private set; }

		/// <summary>
		/// The change across the dragged side: horizontal for the left and right sides, vertical
		/// for the top and bottom.
		/// </summary>
		public double Amount
		{
			get { return DragSide == Dock.Left || DragSide == Dock.Right ? HorizontalChange : VerticalChange; }
		}

		protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
		{
			((DragSideDeltaEventHandler)genericHandler)(genericTarget, this);
		}
	}
}
