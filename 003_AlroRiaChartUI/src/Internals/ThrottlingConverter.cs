/*
 * Multi-binding converter that thins a data sequence by wrapping it in a ModuloCollection with a
 * step computed from a recommended point count. values[0] is the sequence, which is copied into a
 * list. values[1] and the optional values[2] are counts, and the larger of them is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Linq;
using AlroRia.Chart.UI;
using System.Collections;

namespace AlroRia.Chart.UI.Internals
{
    class ThrottlingConverter<T> : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var data = new List<T>((IEnumerable<T>)values[0]);
            var recommandation = System.Convert.ToInt32(values[1]);
            if (values.Length > 2)
                recommandation = Math.Max(recommandation, System.Convert.ToInt32(values[2]));
            // This conversion is somewhat arbitrary..
            recommandation = Math.Max(recommandation, 100);
            // Example: 1000 items with recommendations 50 and 80 use 80, which is raised to 100,
            // so the step is 1000 / 100 = 10. Fewer than 200 items gives a step of 1.
            return new ModuloCollection<T>(data, Math.Max(data.Count / recommandation, 1));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
