namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// The axis an element belongs to, inherited down the element tree.
    /// </summary>
    public static class AxisElement
    {
        public static readonly DependencyProperty AxisProperty = DependencyProperty.RegisterAttached("Axis", typeof(Axis), typeof(AxisElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static Axis GetAxis(DependencyObject obj) { return (Axis)obj.GetValue(AxisProperty); }
        public static void SetAxis(DependencyObject obj, Axis value) { obj.SetValue(AxisProperty, value); }
    }
}
