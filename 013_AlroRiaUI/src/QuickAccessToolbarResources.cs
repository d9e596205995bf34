/*
 * Construction runs InitializeComponent, loading the quick access toolbar's XAML-defined contents.
 */
namespace AlroRia.UI
{
	public partial class QuickAccessToolbarResources
	{
		public QuickAccessToolbarResources()
		{
			this.InitializeComponent();
		}

	}
}
