/*
 * Construction runs InitializeComponent, which loads this class's XAML-defined stack panel
 * contents.
 */
namespace AlroRia.UI.Themes
{
	public partial class StackPanelResources
	{
		public StackPanelResources()
		{
			this.InitializeComponent();
		}

	}
}
