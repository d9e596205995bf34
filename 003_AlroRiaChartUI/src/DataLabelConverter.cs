namespace AlroRia.Chart.UI
{
	using System;
	using System.Text;
	using System.Windows;
	using System.Windows.Data;
	using AlroRia.Chart.UI.Internals;

	/// <summary>
	/// Builds a data label's text from a value and its DataLabels settings.
	/// </summary>
	class DataLabelConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// If any input is null, it returns null rather than an empty label.
			foreach (var value in values)
			{
				if (value == null)
					return null;
			}

			if (values[1] is DataLabels)
			{
				var dataLabels = (DataLabels)values[1];
				// The cast throws unless values[0] is a ScatterValue.
				var value = (ScatterValue)values[0];
				var sb = new StringBuilder();
				// The label shows Y only when ValueVisible is true, followed by the separator.
				// Otherwise the label is an empty string.
				if (dataLabels.ValueVisible ?? false)
				{
					string valueString;
					if (dataLabels.Format != null)
						valueString = dataLabels.Format.Format.GetFormattedValue(value.Y).ToString();
					else
						valueString = value.Y.ToString();
					sb.Append(valueString);
					sb.Append(dataLabels.Separator);
				}
				return sb.ToString();
			}
			else
				throw new NotImplementedException();
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

}
