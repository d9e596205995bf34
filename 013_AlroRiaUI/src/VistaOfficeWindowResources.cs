/*
 * Handles events for a window template. A title label shows the window's title, drags the window
 * on mouse down, and toggles maximized on double click. A grid, once loaded, sets the native
 * window's composition background to transparent and then calls AdjustMargins. Each handler
 * reaches its window through the element's TemplatedParent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;


namespace AlroRia.UI
{
	public partial class VistaOfficeWindowResources
	{
		public VistaOfficeWindowResources()
		{
			this.InitializeComponent();
		}
		private void OnLabelLoaded(object sender, RoutedEventArgs args)
		{
			var label = (Label)sender;
			var window = label.TemplatedParent as Window;
			label.Content = window.Title;
		}
		private void OnLabelMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			var label = (Label)(sender);
			var window = label.TemplatedParent as RibbonWindow;
			window.ToggleMaximized();
		}
		private void OnLabelMouseDown(object sender, MouseButtonEventArgs args)
		{
			// DragMove requires a held mouse button, so release events are ignored.
			if (args.ButtonState == MouseButtonState.Released)
				return;
			var label = (Label) (sender);
			var window=label.TemplatedParent as RibbonWindow;
			window.DragMove();
		}
		private void OnGridLoaded(object sender, RoutedEventArgs e)
		{
			var g = (Grid) (sender);
			var window = (RibbonWindow)g.TemplatedParent;
			// The window handle is read on Loaded because by then the HWND exists, which lets
			// HwndSource find it.
			var handle= new WindowInteropHelper((Window)(window)).Handle;
			HwndSource.FromHwnd(handle).CompositionTarget.BackgroundColor = Colors.Transparent;
			window.AdjustMargins();
		}

	}
}
