/*
 * Defines an attached PropertyTabHint property with static get and set accessors. It is registered
 * with Inherits and a default of None. A hint set on a window or control therefore reaches every
 * descendant element that reads it.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;

    public class PropertyElement
    {
        public static PropertyTabHint GetPropertyTabHint(DependencyObject obj)
        {
            return (PropertyTabHint)obj.GetValue(PropertyTabHintProperty);
        }

        public static void SetPropertyTabHint(DependencyObject obj, PropertyTabHint value)
        {
            obj.SetValue(PropertyTabHintProperty, value);
        }

        public static readonly DependencyProperty PropertyTabHintProperty =
            DependencyProperty.RegisterAttached("PropertyTabHint", typeof(PropertyTabHint), typeof(PropertyElement),
                new FrameworkPropertyMetadata(PropertyTabHint.None, FrameworkPropertyMetadataOptions.Inherits));
    }
}
