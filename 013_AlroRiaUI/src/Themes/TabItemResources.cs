/*
 * Drives ribbon tab mouse input. A double click toggles the owning Ribbon between Expanded and
 * Minimized. A single click selects the tab, and when the ribbon is collapsed it switches the
 * ribbon between Minimized and Open. Both handlers do nothing when the tab's logical Parent is not
 * a Ribbon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroRia.UI.Themes
{
	public partial class TabItemResources
	{
		public TabItemResources()
		{
			this.InitializeComponent();
		}

		private void OnTabItemDoubleClick(object sender,MouseButtonEventArgs args)
		{
			DependencyObject depObj=args.OriginalSource as DependencyObject;
			bool fireHandler = false;
			// Walks up the visual tree from the element that was actually clicked, so a double
			// click counts only when it lands inside a TabItem.
			while (depObj!= null)
			{
				if (depObj is TabItem)
				{
					fireHandler = true;
					break;
				}
				depObj = VisualTreeHelper.GetParent(depObj);
			}
			if (!fireHandler)
				return;

			var tabItem = sender as TabItem;
			var ribbon = tabItem.Parent as Ribbon;
			if(ribbon==null)
				return;
			// Expanded goes to Minimized, and every other state, including Open, goes back to
			// Expanded.
			switch (ribbon.State)
			{
				case RibbonState.Expanded:
					ribbon.State = RibbonState.Minimized;
					break;
				
				case RibbonState.Minimized:
				case RibbonState.Open:
				default:
					ribbon.State = RibbonState.Expanded;
					break;
			}
			// Marking the event handled stops other handlers further along the route from also
			// reacting to this double click.
			args.Handled = true;
		}
		private void OnTabItemClick(object sender, MouseButtonEventArgs args)
		{
			var tabItem = sender as TabItem;
			var ribbon = tabItem.Parent as Ribbon;
			if (ribbon == null)
				return;

			switch (ribbon.State)
			{
				case RibbonState.Expanded:
					tabItem.IsSelected = true;
					break;
				// A minimized ribbon pops open with the clicked tab selected.
				case RibbonState.Minimized:
					if(!tabItem.IsSelected)tabItem.IsSelected = true;
					ribbon.State = RibbonState.Open;
					break;
				// When the ribbon is open, clicking a different tab only changes the selection,
				// while clicking the tab that is already selected minimizes the ribbon again.
				case RibbonState.Open:
					if (!tabItem.IsSelected)
					{
						tabItem.IsSelected = true;
						return;
					}
					ribbon.State = RibbonState.Minimized;
					break;
				default: throw new System.NotSupportedException();
			}
		}

	}
}
