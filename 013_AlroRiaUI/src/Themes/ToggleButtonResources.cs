namespace AlroRia.UI.Themes
{
	public partial class ToggleButtonResources
	{
		public ToggleButtonResources()
		{
			// Loads the toggle button resources declared in the paired XAML markup.
			this.InitializeComponent();
		}

	}
}
