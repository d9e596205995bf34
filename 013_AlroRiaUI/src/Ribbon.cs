using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlroRia.UI.Themes;

namespace AlroRia.UI
{
    /// <summary>
    /// The tab strip of a ribbon window; each TabItem holds the groups of one tab. Clicks and
    /// double-clicks on the tabs (TabItemResources) move State between Expanded, Minimized and
    /// Open; a minimized ribbon shows its tabs only. Tooltips inside it are placed below it
    /// (ToolTipResources). The ribbon is a focus scope, so a command sent from a tab without a
    /// target goes on to the element focused in the window (the worksheet grid) when nothing in the
    /// ribbon handles it.
    /// </summary>
    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(RibbonState), typeof(Ribbon),
                new FrameworkPropertyMetadata(RibbonState.Expanded, onStateChanged));

        public Ribbon()
        {
            Resources.MergedDictionaries.Add(new TabItemResources());
            Resources.MergedDictionaries.Add(new ToolTipResources());
            FocusManager.SetIsFocusScope(this, true);
        }

        public RibbonState State
        {
            get { return (RibbonState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            showContent();
        }

        private static void onStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Ribbon)d).showContent();
        }

        /// <summary>
        /// Hides the selected tab's content, found by the TabControl template's part name, while
        /// minimized.
        /// </summary>
        private void showContent()
        {
            var host = GetTemplateChild("PART_SelectedContentHost") as UIElement;
            if (host != null)
                host.Visibility = State == RibbonState.Minimized ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
