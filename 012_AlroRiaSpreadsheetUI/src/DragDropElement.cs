/*
 * Declares two attached properties used during drag and drop: Object holds an arbitrary payload on
 * any element and Target holds a ListBoxItem. Both default to null and are read and written
 * through the usual static Get and Set accessors.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    internal class DragDropElement
    {
        /// <summary>
        /// Typed as object, so any value, including null, can be stored.
        /// </summary>
        public static readonly DependencyProperty ObjectProperty = DependencyProperty.RegisterAttached("Object", typeof(object), typeof(DragDropElement), new UIPropertyMetadata(null));

        public static object GetObject(DependencyObject obj)
        {
            return obj.GetValue(ObjectProperty);
        }

        public static void SetObject(DependencyObject obj, object value)
        {
            obj.SetValue(ObjectProperty, value);
        }

        /// <summary>
        /// Registered with type ListBoxItem, so WPF rejects a value of any other type when it is
        /// set.
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached("Target", typeof(ListBoxItem), typeof(DragDropElement), new UIPropertyMetadata(null));

        public static ListBoxItem GetTarget(DependencyObject obj)
        {
            return (ListBoxItem)obj.GetValue(TargetProperty);
        }

        public static void SetTarget(DependencyObject obj, ListBoxItem value)
        {
            obj.SetValue(TargetProperty, value);
        }
    }
}
