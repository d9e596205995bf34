using System.Collections.Generic;
using System.Windows.Media;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Shares one frozen brush per colour and colour scheme.
    /// </summary>
    internal static class ColorBrushManager
    {
        private static readonly Dictionary<Pair<SpreadsheetColor, ColorScheme>, Brush> _brushes = new Dictionary<Pair<SpreadsheetColor, ColorScheme>, Brush>();

        /// <summary>
        /// Null when there is no colour.
        /// </summary>
        public static Brush GetBrush(SpreadsheetColor color, ColorScheme scheme)
        {
            if (color == null)
                return null;
            var key = new Pair<SpreadsheetColor, ColorScheme>(color, scheme);
            Brush brush;
            if (!_brushes.TryGetValue(key, out brush))
                _brushes.Add(key, brush = ColorToBrushConverter.GetBrush(color, scheme));
            return brush;
        }
    }
}
