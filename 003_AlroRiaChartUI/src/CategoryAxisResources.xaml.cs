/*
 * Code-behind for a resource dictionary of category-axis commands. Each command handler works on
 * an Axis and marks the event handled so it stops routing. Every handler except onDeleteTitle
 * takes the axis from the command parameter; onDeleteTitle reads it from the sender through
 * AxisElement.
 */
namespace AlroRia.Chart.UI
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using AlroRia.Chart.UI.Internals;
	public partial class CategoryAxisResources : ResourceDictionary
	{
		public CategoryAxisResources()
		{
			InitializeComponent();
		}
		void onFormatAxis(object sender, ExecutedRoutedEventArgs e)
		{
			// The cast throws if the parameter is not an Axis, so the command must be bound with
			// one.
			Axis axis = (Axis)e.Parameter;
			PropertyHelper.ShowPropertiesFor(axis, sender as FrameworkElement, ChartCommands.FormatAxis.Text, PropertyTabHint.None);
			e.Handled = true;
		}

		void onDeleteAxis(object sender, ExecutedRoutedEventArgs e)
		{
			Axis axis = (Axis)e.Parameter;
			// Only flags the axis for deletion; whatever reads Delete does the removal.
			axis.Delete = true;
			e.Handled = true;
		}

		void onMouseDown(object sender, MouseButtonEventArgs e)
		{
			((IInputElement)sender).Focus();
			e.Handled = true;
		}

		void onCanAddTitle(object sender, CanExecuteRoutedEventArgs e)
		{
			Axis axis = (Axis)e.Parameter;
			// Add Title is enabled while the axis has no title text. A missing Title, Text or
			// Content each counts as empty, so a Title object without content still allows a new
			// one.
			e.CanExecute = axis != null && (axis.Title == null || axis.Title.Text == null || axis.Title.Text.Content == null);
			e.Handled = true;
		}

		void onAddTitle(object sender, ExecutedRoutedEventArgs e)
		{
			Axis axis = (Axis)e.Parameter;
			// Replaces any existing Title object with one holding the default title string.
			axis.Title = new Title(new AlroRia.Drawing.TextBody(UIStringTable.DefaultTitle));
			e.Handled = true;
		}

		void onDeleteTitle(object sender, ExecutedRoutedEventArgs e)
		{
			// Uses the sender's attached axis rather than e.Parameter, so the command must be
			// handled on an element that has one set.
			Axis axis = AxisElement.GetAxis((DependencyObject)sender);
			axis.Title = null;
			e.Handled = true;
		}
		
	}
}
