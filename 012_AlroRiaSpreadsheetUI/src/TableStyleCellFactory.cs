/*
 * Turns one table style into the 25 cells of a 5 by 5 preview grid, each carrying the same style
 * and its own position, for XAML to bind against. The conversion is one-way.
 */
using System; 

using System.Collections.Generic; 
using System.Windows.Data; 

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Takes a <see cref="TableStyle"/> and creates a collection of cell styles for the XAML. 
    /// </summary>
	internal class TableStyleCellFactory:System.Windows.Data.IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			TableStyle style = (TableStyle)value; 
            
            // Cells are added row by row, so a cell's list index is row * 5 + col; row 2, column 3
            // lands at index 13.
            const int rows = 5, cols = 5; 

            List<TableStyleCell> cells = new List<TableStyleCell>(); 
            for (int row = 0; row < rows; row++)
                for (int col = 0; col < cols; col++)
                    cells.Add(new TableStyleCell(style, row, col)); 

            return cells; 

		}

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException(); 
        }
        #endregion
    }
}
