/*
 * Exposes resource keys that XAML can use to look up shared templates: the menu button template
 * and the top-level header menu item templates in large, medium and small sizes. Each getter
 * returns a new key object on every call.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using AlroRia.UI.Internals;

namespace AlroRia.UI
{
    public class UIComponents
    {
        public static ResourceKey MenuButtonTemplateKey
        {
            get { return new OfficeUIResourceKey(OfficeUIResourceId.MenuButtonTemplate); }
        }
        public static ResourceKey TopLevelHeaderMenuItemLargeTemplateKey {
            // The three size keys differ only in the ControlState argument; the last argument is
            // true for all three.
            get { return new MenuItemTemplateKey(MenuItemRole.TopLevelHeader, ControlState.Large, true); }
        }
        public static ResourceKey TopLevelHeaderMenuItemMediumTemplateKey {
            get { return new MenuItemTemplateKey(MenuItemRole.TopLevelHeader, ControlState.Medium, true); }
        }
        public static ResourceKey TopLevelHeaderMenuItemSmallTemplateKey {
            get { return new MenuItemTemplateKey(MenuItemRole.TopLevelHeader, ControlState.Small, true); }
        }
        }
}
