namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// Where a data label sits around its point: its DataLabelPosition as a ScatterPanelPosition.
    /// Positions without a side (best fit, centre, no position) give Center.
    /// </summary>
    class PositionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as DataLabelPosition?)
            {
                case DataLabelPosition.Top:
                case DataLabelPosition.OutsideEnd:
                    return ScatterPanelPosition.Top;
                case DataLabelPosition.Bottom:
                case DataLabelPosition.InsideBase:
                    return ScatterPanelPosition.Bottom;
                case DataLabelPosition.Left:
                    return ScatterPanelPosition.Left;
                case DataLabelPosition.Right:
                    return ScatterPanelPosition.Right;
                default:
                    return ScatterPanelPosition.Center;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
