/*
 * Registers an attached boolean AutoSelect for text boxes. When its value changes, the box is
 * focused and its text selected, right away if the box is already loaded, otherwise from its
 * Loaded event.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// 生成用于特定功能的类
    /// </summary>
    class ControlHelper
    {
        /// <summary>
        /// 设置输入框的附加属性,生成被赋予的附加属性的值
        /// </summary>
        public static readonly DependencyProperty AutoSelectProperty =
            DependencyProperty.RegisterAttached("AutoSelect", typeof(bool), typeof(ControlHelper),
                new UIPropertyMetadata(false, OnAutoSelectChanged));

        /// <summary>
        /// 从传入的附加属性（根据传入的对象）返回指定的属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetAutoSelect(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoSelectProperty);
        }

        /// <summary>
        /// 在根据传入的值到该附加属性（根据传入的对象）中设定属性值。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetAutoSelect(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoSelectProperty, value);
        }

        /// <summary>
        /// 根据属性参数改变事件
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnAutoSelectChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is set on anything but a TextBox. The callback never
            // reads e.NewValue, so a change to false also selects the text.
            TextBox element = (TextBox)d;
            // This handler is never removed, so it repeats the selection and focus each time the
            // box raises Loaded.
            void load(object sender ,RoutedEventArgs _)
            {
                element.SelectAll();
                element.Focus();
            } 
            // A loaded box can take focus at once; before loading, focus and selection are
            // deferred to the handler.
            if (element.IsLoaded)
            {
                element.Focus();
                element.SelectAll();
            }
            else
            {
                element.Loaded += load;
            }
        }
    }
}
