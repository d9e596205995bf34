/*
 * Code-behind for the chart-area resource dictionary. It handles commands that change the chart
 * style or open the property UI, and it keeps a loaded element's drawing theme in step with its
 * ChartArea. The element is linked to the chart through ChartElement.GetChartArea or its
 * DataContext.
 */
#region using


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using AlroRia.Drawing.UI;

#endregion

namespace AlroRia.Chart.UI
{
	public partial class ChartAreaResources : ResourceDictionary
	{
		public ChartAreaResources()
		{
			InitializeComponent();
		}

		void OnSetStyle(object sender, ExecutedRoutedEventArgs args)
		{
			// Takes the chart from the command's original source, not from the element whose
			// binding handled it.
			ChartArea chart = ChartElement.GetChartArea(args.Source as DependencyObject);
			chart.Style = (ChartStyle)args.Parameter;
			args.Handled = true;
		}

		void OnFormatChartArea(object sender, ExecutedRoutedEventArgs args)
		{
			// Unlike the other handlers, this one does not mark the command handled.
			FrameworkElement element = (FrameworkElement)sender;
			PropertyHelper.ShowPropertiesFor(ChartElement.GetChartArea(element), element, ChartCommands.FormatChartArea.Text, PropertyTabHint.None);
		}

		void OnFormat3DRotation(object sender, ExecutedRoutedEventArgs args)
		{
			FrameworkElement element = (FrameworkElement)sender;
			// Opens the same property UI as Format Chart Area, under the same title text, but the
			// View3D hint selects the 3D view tab.
			PropertyHelper.ShowPropertiesFor(ChartElement.GetChartArea(element), element, ChartCommands.FormatChartArea.Text, PropertyTabHint.View3D);
		}

		/// <summary>
		/// Focusing the clicked chart area makes routed commands (its context menu's, the ribbon's
		/// Design tab's) start from it, so that its bindings handle them.
		/// </summary>
		void OnChartAreaMouseDown(object sender, MouseButtonEventArgs args)
		{
			((IInputElement)sender).Focus();
			args.Handled = true;
		}

		void OnChartAreaLoaded(object sender, RoutedEventArgs args)
		{
			FrameworkElement element = (FrameworkElement)sender;
			// The cast throws unless the DataContext is a ChartArea.
			ChartArea chartArea = (ChartArea)element.DataContext;
			// The subscription is weak. Only Theme changes after Loaded are mirrored; the theme
			// current at load time is not pushed from here.
			WeakEventHelper.AddWeakPropertyChanged(chartArea, (o, eventArgs) =>
			{
				if (eventArgs.PropertyName == "Theme")
				{
					DrawingElement.SetTheme(element, chartArea.Theme);
					// When Theme becomes null, the color scheme is left as it was.
					if (chartArea.Theme != null)
						DrawingElement.SetColorScheme(element, chartArea.Theme.ColorScheme);
				}
			});
		}
	}
}
