/*
 * Construction runs InitializeComponent, which loads this class's XAML-defined scroll bar
 * contents.
 */
namespace AlroRia.UI
{
	public partial class ScrollBarResources
	{
		public ScrollBarResources()
		{
			this.InitializeComponent();
		}
	}
}
