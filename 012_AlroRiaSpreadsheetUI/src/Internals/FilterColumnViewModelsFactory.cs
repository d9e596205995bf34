/*
 * Binding converter that wraps an ObservableCollection of FilterColumn in a ShadowCollection,
 * building a FilterColumnViewModel for each column. Null gives null, another type fails the cast,
 * and converting back throws.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
	using AlroRia.Spreadsheet.UI;
	using System;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Windows.Data;

	internal class FilterColumnViewModelsFactory : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var nodesDef = (ObservableCollection<FilterColumn>)value;

			if (nodesDef == null)
				return null;
			return new ShadowCollection<FilterColumn, FilterColumnViewModel>(
				nodesDef, (FilterColumn cc) => new FilterColumnViewModel(cc));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
