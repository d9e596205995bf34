/*
 * Construction runs InitializeComponent, which loads the string entries defined in the paired
 * XAML.
 */
namespace AlroRia.UI.Themes
{
	public partial class StringResources
	{
		public StringResources()
		{
			this.InitializeComponent();
		}	
	}
}
