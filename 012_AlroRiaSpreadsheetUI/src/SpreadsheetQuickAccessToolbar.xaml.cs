/*
 * Backs the quick access toolbar's resource dictionary with a partial class whose constructor
 * calls InitializeComponent, which loads the dictionary's XAML contents.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Bars;
using System.Windows;
using AlroRia.Drawing;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.UI;


namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Interaction logic for SpreadsheetQuickAccessToolbar.xaml
	/// </summary>
	public partial class SpreadsheetQuickAccessToolbar : ResourceDictionary
	{
		public SpreadsheetQuickAccessToolbar()
		{
			InitializeComponent();
		}
	}
}
