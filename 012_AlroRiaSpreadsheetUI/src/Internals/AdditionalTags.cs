/*
 * Gives any DependencyObject three extra untyped value slots as attached properties, each read and
 * written through a static Get/Set pair from XAML or code. InheritedTag flows down the element
 * tree; Tag1 and Tag2 stay on the element they are set on.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
    public class AdditionalTags : DependencyObject
    {
        /// <summary>
        /// Because of the Inherits option, a value set on a container is seen by descendants that
        /// have no local value; the default is null.
        /// </summary>
        public static readonly DependencyProperty InheritedTagProperty =
            DependencyProperty.RegisterAttached("InheritedTag", typeof(object), typeof(AdditionalTags),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static object GetInheritedTag(DependencyObject obj)
        {
            return obj.GetValue(InheritedTagProperty);
        }
        public static void SetInheritedTag(DependencyObject obj, object value)
        {
            obj.SetValue(InheritedTagProperty, value);
        }
        /// <summary>
        /// Plain metadata without inheritance, so GetTag1 returns null on any element where it was
        /// never set directly.
        /// </summary>
        public static readonly DependencyProperty Tag1Property =
            DependencyProperty.RegisterAttached("Tag1", typeof(object), typeof(AdditionalTags), new UIPropertyMetadata(null));
        public static object GetTag1(DependencyObject obj)
        {
            return obj.GetValue(Tag1Property);
        }
        public static void SetTag1(DependencyObject obj, object value)
        {
            obj.SetValue(Tag1Property, value);
        }
        /// <summary>
        /// Behaves like Tag1 but is a separate slot.
        /// </summary>
        public static readonly DependencyProperty Tag2Property =
            DependencyProperty.RegisterAttached("Tag2", typeof(object), typeof(AdditionalTags), new UIPropertyMetadata(null));
        public static object GetTag2(DependencyObject obj)
        {
            return obj.GetValue(Tag2Property);
        }
        public static void SetTag2(DependencyObject obj, object value)
        {
            obj.SetValue(Tag2Property, value);
        }
    }
}
