/*
 * Exposes three routed UI commands for setting the theme, the color scheme and the font scheme.
 */
using System.Windows.Input;

namespace AlroRia.Drawing.UI
{
    public static class ThemeCommands
    {
        /// <summary>
        /// Each command is created once, so every read returns the same instance and command
        /// bindings can match it; the arguments are the display text, the name and the owner type.
        /// </summary>
        private static readonly RoutedCommand setColorScheme = new RoutedUICommand("Set color scheme", "SetColorScheme", typeof(ThemeCommands));
        private static readonly RoutedCommand setFontScheme = new RoutedUICommand("Set font scheme", "SetFontScheme", typeof(ThemeCommands));
        private static readonly RoutedCommand setTheme = new RoutedUICommand("Set theme", "SetTheme", typeof(ThemeCommands));


        public static RoutedCommand SetTheme
        {
            get { return setTheme; }
        }
        public static RoutedCommand SetColorScheme
        {
            get { return setColorScheme; }
        }
        public static RoutedCommand SetFontScheme
        {
            get { return setFontScheme; }
        }
    }
}
