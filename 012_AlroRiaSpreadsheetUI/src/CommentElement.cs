using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Marks the element of a comment whose text is being edited, so its template can show the
    /// edit box.
    /// </summary>
    public static class CommentElement
    {
        public static readonly DependencyProperty IsEditedProperty = DependencyProperty.RegisterAttached("IsEdited", typeof(bool), typeof(CommentElement), new FrameworkPropertyMetadata(false));

        public static bool GetIsEdited(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEditedProperty);
        }

        public static void SetIsEdited(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEditedProperty, value);
        }
    }
}
