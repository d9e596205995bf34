/*
 * Construction runs InitializeComponent, which loads the numeric up-down contents defined in XAML.
 */
namespace AlroRia.UI.Themes
{
	public partial class NumericUpDownResources
	{
		public NumericUpDownResources()
		{
			this.InitializeComponent();
		}

	}
}
