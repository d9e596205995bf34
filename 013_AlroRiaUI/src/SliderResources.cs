/*
 * Construction runs InitializeComponent, which loads this class's XAML-defined slider contents.
 */
namespace AlroRia.UI
{
	public partial class SliderResources
	{
		public SliderResources()
		{
			this.InitializeComponent();
		}

	}
}
