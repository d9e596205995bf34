/*
 * Construction runs InitializeComponent, which loads the metric values defined in the paired XAML.
 */
namespace AlroRia.UI.Themes
{
	public partial class Metrics
	{
		public Metrics()
		{
			this.InitializeComponent();
		}

	}
}
