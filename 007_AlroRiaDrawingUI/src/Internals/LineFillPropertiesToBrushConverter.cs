using System.Windows.Media;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// The brush of a line fill resolved against a colour scheme.
    /// </summary>
    internal static class LineFillPropertiesToBrushConverter
    {
        /// <summary>
        /// A no-fill gives null, so the line is not drawn.
        /// </summary>
        public static Brush GetBrush(LineFillProperties lineFillProperties, ColorScheme colorScheme)
        {
            return lineFillProperties.ToBrush(colorScheme);
        }
    }
}
