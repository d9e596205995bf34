namespace AlroRia.Chart.UI
{
	using System;
	using System.Windows;
	using System.Windows.Data;

	using AlroRia.Chart.UI.Internals;

	/// <summary>
	/// Converts a count and a grouping into the depth-axis AxisInfo.
	/// </summary>
	class CountAndGroupingToZAxisInfoConverter : IMultiValueConverter
	{
		/// <summary>
		/// values[0] is an int count or UnsetValue. values[1] is a Grouping or a BarGrouping, and
		/// any other type throws NotSupportedException.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			AxisInfo ret;
			// depth axis was set as unset dependency property
			if (values[0] == DependencyProperty.UnsetValue)
			{
				ret = new AxisInfo(-1, 0, -1, 0);
			}
			else
			{
				var count = (int)values[0];
				BarGrouping group;
				// Grouping is first mapped onto BarGrouping. PercentStacked becomes Stacked, and
				// both give the same result below.
				if (values[1] is Grouping)
				{
					switch ((Grouping)values[1])
					{
						case Grouping.Standard:
							group = BarGrouping.Standard;
							break;
						case Grouping.Stacked:
							group = BarGrouping.Stacked;
							break;
						case Grouping.PercentStacked:
							group = BarGrouping.Stacked;
							break;
						default:
							throw new NotSupportedException();
					}
				}
				else if (values[1] is BarGrouping)
				{
					group = (BarGrouping)values[1];
				}
				else
					throw new NotSupportedException();
				switch (group)
				{
					case BarGrouping.Clustered:
					case BarGrouping.PercentStacked:
					case BarGrouping.Stacked:
						{
							// Clustered and stacked groupings share one depth slot, so the value
							// stays -1 whatever the count.
							var value = -1.0;
							ret = new AxisInfo(value, 0, value, 0);
						}
						break;
					case BarGrouping.Standard:
						{
							// Standard grouping gives each series its own depth. For example, a
							// count of 3 yields AxisInfo(-3, 0, -3, 0).
							var value = -count;
							ret = new AxisInfo(value, 0, value, 0);
						}
						break;
					default:
						throw new NotSupportedException();
				}
			}

			return ret;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			// One-way only.
			throw new NotSupportedException();
		}
	}
}
