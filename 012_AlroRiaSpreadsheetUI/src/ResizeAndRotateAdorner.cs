using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The resize handles of a drawing that may also offer rotation, and may keep the drawing's
	/// proportions when a corner is dragged.
	/// </summary>
	public class ResizeAndRotateAdorner : ResizeAdorner
	{
		/// <summary>
		/// A class handler runs before the handler ResizeAdorner adds to each instance, so a
		/// corner drag it takes over is not also raised as two free side drags.
		/// </summary>
		static ResizeAndRotateAdorner()
		{
			EventManager.RegisterClassHandler(typeof(ResizeAndRotateAdorner), Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnThumbDragDelta));
		}

		public ResizeAndRotateAdorner(UIElement adornedElement) : base(adornedElement)
		{
		}

		/// <summary>
		/// Whether the rotation handle is offered.
		/// </summary>
		public bool AllowRotate { get; set; }

		/// <summary>
		/// The shape a corner drag keeps (a picture's natural size); Size.Empty for none.
		/// </summary>
		public Size ProportionSize { get; set; } = Size.Empty;

		/// <summary>
		/// With a proportion set, a corner drag follows the horizontal move and makes the vertical
		/// one match it: 200 by 100 moves the bottom 5 for each 10 the right side moves.
		/// </summary>
		private static void OnThumbDragDelta(object sender, DragDeltaEventArgs args)
		{
			var adorner = (ResizeAndRotateAdorner)sender;
			var thumb = args.OriginalSource as Thumb;
			Size proportion = adorner.ProportionSize;
			if (thumb == null || proportion.IsEmpty || proportion.Width == 0)
				return;
			bool left = thumb.HorizontalAlignment == HorizontalAlignment.Left, top = thumb.VerticalAlignment == VerticalAlignment.Top;
			if (!left && thumb.HorizontalAlignment != HorizontalAlignment.Right || !top && thumb.VerticalAlignment != VerticalAlignment.Bottom)
				return;
			args.Handled = true;
			double horizontal = args.HorizontalChange;
			double vertical = horizontal * proportion.Height / proportion.Width * (left == top ? 1 : -1);
			adorner.RaiseEvent(new DragSideDeltaEventArgs(horizontal, vertical, left ? Dock.Left : Dock.Right));
			adorner.RaiseEvent(new DragSideDeltaEventArgs(horizontal, vertical, top ? Dock.Top : Dock.Bottom));
			adorner.InvalidateMeasure();
		}
	}
}
