using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// A mouse event over a container element, with the cell under the mouse.
	/// </summary>
	public class MouseContainerEventArgs : RoutedEventArgs
	{
		public MouseContainerEventArgs(RoutedEvent routedEvent, Cell cell)
			: base(routedEvent)
		{
			Cell = cell;
		}

		public Cell Cell { get; private set; }
	}
}
