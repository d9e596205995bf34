/*
 * Code-behind for the data-label resource dictionary, with a shared instance that supplies its
 * DataLabelTemplate.
 */
namespace AlroRia.Chart.UI
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;

	public partial class DataLabelResources : ResourceDictionary
	{
		/// <summary>
		/// Loaded once when the type is first used and shared by every DataLabelTemplate read.
		/// </summary>
		private static readonly DataLabelResources singleton = new DataLabelResources();

		public static DataTemplate DataLabelTemplate
		{
			get
			{
				// The cast throws if the key holds something other than a DataTemplate.
				return (DataTemplate)singleton["DataLabelTemplate"];
			}
		}


		public DataLabelResources()
		{
			InitializeComponent();
		}
	}
}
