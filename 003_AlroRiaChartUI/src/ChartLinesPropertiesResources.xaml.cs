/*
 * Code-behind that only loads the chart-lines properties resource dictionary's XAML content.
 */
namespace AlroRia.Chart.UI
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	public partial class ChartLinesPropertiesResources : ResourceDictionary
	{
		public ChartLinesPropertiesResources()
		{
			InitializeComponent();
		}
	}

}
