using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Interaction logic for WorksheetButtonResources.xaml
	/// </summary>
	public partial class WorksheetButtonResources : ResourceDictionary
	{
		/// <summary>
		/// Loads the XAML dictionary; this class holds no other logic.
		/// </summary>
		public WorksheetButtonResources()
		{
			InitializeComponent();
		}
	}
}
