/*
 * Converter that returns the marker of an IMarkerOwner. When the owner has no marker, it first
 * creates an empty Marker and stores it on the owner, so the bound editor always has a marker to
 * change; this changes the source object.
 */
using System;
using AlroRia.Chart.UI.Internals;
using System.Windows.Data;
using System.Globalization;

namespace AlroRia.Chart.UI
{
    class MarkerAccessor : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var marker = (IMarkerOwner)value;
            if (marker.Marker == null)
                marker.Marker = new Marker();
            return marker.Marker;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
