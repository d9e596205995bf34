/*
 * Converts a line's dash settings into a WPF stroke dash array. Preset dashes map to fixed
 * patterns of dash and gap lengths, and custom dashes are flattened stop by stop. Null input or
 * the Solid preset gives null, so no dash array is applied. Any other value type throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Chart.UI
{
    class LineDashPropertiesToStrokeDashArrayConverter:IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            if(value is PresetLineDashProperties)
            {
                var v = (PresetLineDashProperties) value;
                var arr = GetArray(v.Value);
                if (arr == null) return null;
                return new DoubleCollection(arr);
            }
            else if(value is CustomDashProperties)
            {
                var v = (CustomDashProperties) value;
                var tmp = new List<double>();
                // Each stop adds its dash length and then its gap length, so stops (2, 1) and (5,
                // 3) give 2, 1, 5, 3.
                foreach (var stop in v.Stops)
                {
                    tmp.Add(stop.Length);
                    tmp.Add(stop.SpaceLength);
                }
                return new DoubleCollection(tmp.ToArray());
            }
            else throw new NotSupportedException();
        }
        /// <summary>
        /// The arrays alternate dash and gap lengths, which WPF scales by the stroke thickness;
        /// Dash, { 4, 4 }, on a 2-pixel line draws 8-pixel dashes and 8-pixel gaps. Solid returns
        /// null and values not listed here throw.
        /// </summary>
        private static double[] GetArray(PresetLineDashValue presetLineDashValue)
        {
            switch (presetLineDashValue)
            {
                case PresetLineDashValue.Solid:
                    return null;
                case PresetLineDashValue.Dot:
                    return new double[] { 1, 1 };
                case PresetLineDashValue.Dash:
                    return new double[] { 4, 4 };
                case PresetLineDashValue.LargeDash:
                    return new double[] { 7, 4 };
                case PresetLineDashValue.DashDot:
                    return new double[] { 4, 4, 1, 4 };
                case PresetLineDashValue.LargeDashDot:
                    return new double[] { 7, 4, 1, 4 };
                case PresetLineDashValue.LargeDashDotDot:
                    return new double[] { 7, 4, 1, 4, 1, 4 };
                case PresetLineDashValue.SysDash:
                    return new[] { (double)3, 2 };
                case PresetLineDashValue.SysDot:
                    return new[] { (double)1, 1 };
                case PresetLineDashValue.SysDashDot:
                    return new[] { (double)3, 2, 1, 2 };
                case PresetLineDashValue.SysDashDotDot:
                    return new[] { (double)6, 4, 1, 4, 1, 4 };
                default:
                    throw new NotSupportedException();
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
