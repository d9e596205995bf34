/*
 * Construction runs InitializeComponent, which loads the contents defined in the paired XAML.
 */
namespace AlroRia.UI
{
	public partial class OfficeResources
	{
		public OfficeResources()
		{
			this.InitializeComponent();
		}

	}
}
