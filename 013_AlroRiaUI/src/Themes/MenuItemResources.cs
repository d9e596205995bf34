/*
 * Exposes menu item control templates through static properties. Every property reads a key from
 * one shared instance, which is built when the class is first used. The class also runs a button's
 * command when the mouse button is released over it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlroRia.UI.Themes
{
	public partial class MenuItemResources
	{
		public MenuItemResources()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// This field is built during type initialization, before any static getter runs, so the
		/// XAML is loaded once and then shared by every template lookup.
		/// </summary>
		private static readonly MenuItemResources Singleton = new MenuItemResources();

		/// <summary>
		/// Each getter casts the keyed entry, so it throws if that entry is not a ControlTemplate.
		/// </summary>
		public static ControlTemplate SubmenuHeaderNoCommandTemplate { get { return (ControlTemplate)Singleton["SubmenuHeaderNoCommandTemplateKey"]; } }

		public static ControlTemplate SubmenuHeaderTemplate { get { return (ControlTemplate)Singleton["SubmenuHeaderTemplateKey"]; } }

		public static ControlTemplate TopLevelHeaderSmallTemplateKeyNoCommand { get { return (ControlTemplate)Singleton["TopLevelHeaderSmallTemplateKeyNoCommand"]; } }

		public static ControlTemplate TopLevelItemTemplate { get { return (ControlTemplate)Singleton["TopLevelItemTemplateKey"]; } }

		public static ControlTemplate TopLevelHeaderSmallTemplate { get { return (ControlTemplate)Singleton["TopLevelHeaderSmallTemplateKey"]; } }

		private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
		{
			
		}
		/// <summary>
		/// Runs the button's command with its CommandParameter when the button is released, and
		/// returns quietly when no command is bound.
		/// </summary>
		private void MenuItemPreviousMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The cast throws if this handler is attached to anything other than a Button.
			var btn = (Button)sender;
			var command = btn.Command;
			if(command==null)
				return;
			command.Execute(btn.CommandParameter);
		}

	}
}
