/*
 * Code-behind for a resource dictionary, plus two multi-value converters that color one cell of a
 * table style preview. Each converter lays the bound style out over a fixed 5 by 5 range. It then
 * picks, with a predicate, the style element that governs the bound cell. One converter returns a
 * background brush and the other a text brush, or null when no element sets one.
 */
#region Using Directives

using System;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;

using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.UI;
using System.Globalization;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.Spreadsheet.UI.Internals; 
using AlroRia.Drawing; 

#endregion

namespace AlroRia.Spreadsheet.UI
{
    public partial class TableDesignTabResources:ResourceDictionary
    {
        public TableDesignTabResources()
        {
            InitializeComponent(); 
        }

    }

	internal class TableInfoToBackgroundConverter:System.Windows.Data.IMultiValueConverter
	{
		#region IMultiValueConverter Members

		public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The bound values must come in this order: row, column, table style, color scheme.
			int row = StrictConverter.Convert<int>(values[0], 0);
			int col = StrictConverter.Convert<int>(values[1], 0);
			TableStyle s = StrictConverter.Convert<TableStyle>(values[2]);

			AlroRia.Drawing.ColorScheme colors = StrictConverter.Convert<ColorScheme>(values[3]);

			// Rows and columns 0 through 4 make a 5 by 5 range, the same size as the grid
			// TableStyleCellFactory builds. A position from that grid, such as row 4, column 4,
			// therefore falls on the range's last cell.
			TableLayoutInfo info = new TableLayoutInfo(s, new RangeAddress(new CellAddress(0, 0), new CellAddress(4, 4)),
				true, true, 1, 1, true, true);

			// Only elements that define a background are considered, so a cell whose matching
			// elements set none yields null and the target gets no brush.
			TableStyleElement element = info.GetElementFor(new CellAddress(row, col), r => r.Background != null);
			if (element == null)
				return null;

			return FillToBrushConverter.GetBrush(element.StyleRecord.Background, colors);
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}

	internal class TableInfoToForegroundConverter : System.Windows.Data.IMultiValueConverter
	{
		#region IMultiValueConverter Members

		public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int row = StrictConverter.Convert<int>(values[0], 0);
			int col = StrictConverter.Convert<int>(values[1], 0);
			TableStyle s = StrictConverter.Convert<TableStyle>(values[2]);

			AlroRia.Drawing.ColorScheme colors = StrictConverter.Convert<ColorScheme>(values[3]);

			TableLayoutInfo info = new TableLayoutInfo(s, new RangeAddress(new CellAddress(0, 0), new CellAddress(4, 4)),
				true, true, 1, 1, true, true);

			// This filter needs both a font and a foreground, because the brush is read from
			// Font.Foreground below.
			TableStyleElement element = info.GetElementFor(new CellAddress(row, col),
				r => r.Font != null && r.Font.Foreground != null);
			if (element == null)
				return null;

			return ColorBrushManager.GetBrush(element.StyleRecord.Font.Foreground, colors);
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}

}
