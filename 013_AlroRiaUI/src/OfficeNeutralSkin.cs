/*
 * Construction runs InitializeComponent, loading this class's XAML-defined contents.
 */
namespace AlroRia.UI
{
	public partial class OfficeNeutralSkin
	{
		public OfficeNeutralSkin()
		{
			this.InitializeComponent();
		}

	}
}
