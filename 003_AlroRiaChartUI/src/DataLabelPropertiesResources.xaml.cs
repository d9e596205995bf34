/*
 * Code-behind that only loads the data-label properties resource dictionary's XAML content.
 */
namespace AlroRia.Chart.UI
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	public partial class DataLabelPropertiesResources : ResourceDictionary
	{
		public DataLabelPropertiesResources()
		{
			InitializeComponent();
		}
	}

}
