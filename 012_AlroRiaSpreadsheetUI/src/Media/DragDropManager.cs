using System.Windows;

namespace AlroRia.Media
{
	/// <summary>
	/// Tracks a drag from its mouse-down to its drop: whether the button is down on an element
	/// and where, the element a drag started from, and whether a drag is under way.
	/// </summary>
	public static class DragDropManager
	{
		public static readonly DependencyProperty IsDownProperty = DependencyProperty.RegisterAttached("IsDown", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));
		public static readonly DependencyProperty StartPointProperty = DependencyProperty.RegisterAttached("StartPoint", typeof(Point), typeof(DragDropManager), new PropertyMetadata(new Point()));

		/// <summary>
		/// Where in the dragged block the mouse held it (a cell offset), or null.
		/// </summary>
		public static readonly DependencyProperty DragOffsetProperty = DependencyProperty.RegisterAttached("DragOffset", typeof(object), typeof(DragDropManager), new PropertyMetadata(null));

		public static bool GetIsDown(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsDownProperty);
		}

		public static void SetIsDown(DependencyObject obj, bool value)
		{
			obj.SetValue(IsDownProperty, value);
		}

		public static Point GetStartPoint(DependencyObject obj)
		{
			return (Point)obj.GetValue(StartPointProperty);
		}

		public static void SetStartPoint(DependencyObject obj, Point value)
		{
			obj.SetValue(StartPointProperty, value);
		}

		public static object GetDragOffset(DependencyObject obj)
		{
			return obj.GetValue(DragOffsetProperty);
		}

		public static void SetDragOffset(DependencyObject obj, object value)
		{
			obj.SetValue(DragOffsetProperty, value);
		}

		/// <summary>
		/// The element the current drag started from; null when none.
		/// </summary>
		public static DependencyObject DragSourceElement { get; set; }

		public static bool IsDragging { get; private set; }

		public static void StartDrag(DependencyObject source)
		{
			DragSourceElement = source;
		}

		/// <summary>
		/// Runs the drag until the drop or cancel; afterwards there is no drag and no source.
		/// </summary>
		public static DragDropEffects DoDragDrop(DependencyObject source, object data, DragDropEffects allowedEffects)
		{
			IsDragging = true;
			try
			{
				return DragDrop.DoDragDrop(source, data, allowedEffects);
			}
			finally
			{
				IsDragging = false;
				DragSourceElement = null;
			}
		}
	}
}
