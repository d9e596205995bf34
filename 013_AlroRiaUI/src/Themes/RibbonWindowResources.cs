/*
 * Construction runs InitializeComponent, which loads the ribbon window contents defined in XAML.
 */
namespace AlroRia.UI.Themes
{
	public partial class RibbonWindowResources
	{
		public RibbonWindowResources()
		{
			this.InitializeComponent();
		}
	}
}
