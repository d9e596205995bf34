using System.Windows;

namespace AlroRia.Drawing.UI
{
    /// <summary>
    /// The theme and colour scheme that drawing colours resolve against. Both are inherited down
    /// the element tree (a new window does not inherit them, so callers copy them over) and are
    /// set independently of each other.
    /// </summary>
    public static class DrawingElement
    {
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(DrawingElement),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ColorSchemeProperty =
            DependencyProperty.RegisterAttached("ColorScheme", typeof(ColorScheme), typeof(DrawingElement),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        public static Theme GetTheme(DependencyObject d)
        {
            return (Theme)d.GetValue(ThemeProperty);
        }

        public static void SetTheme(DependencyObject d, Theme value)
        {
            d.SetValue(ThemeProperty, value);
        }

        public static void SetColorScheme(DependencyObject d, ColorScheme value)
        {
            d.SetValue(ColorSchemeProperty, value);
        }
    }
}
