/*
 * Construction runs InitializeComponent, which loads this class's XAML-defined menu contents.
 */
namespace AlroRia.UI.Themes
{
	public partial class MenuResources
	{
		public MenuResources()
		{
			this.InitializeComponent();
		}
	}
}
