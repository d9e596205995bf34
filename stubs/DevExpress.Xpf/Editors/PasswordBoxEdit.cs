// Stands in for DevExpress.Xpf.Editors.PasswordBoxEdit: shows a PasswordBox and keeps Text (the
// TextProperty of TextEditBase) equal to the password typed into it.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class PasswordBoxEdit : TextEditBase
    {
        static readonly ControlTemplate PasswordTemplate = CreateTemplate();

        public PasswordBoxEdit()
        {
            Template = PasswordTemplate;
            Focusable = false;
        }

        static ControlTemplate CreateTemplate()
        {
            var box = new FrameworkElementFactory(typeof(PasswordBox));
            box.AddHandler(PasswordBox.PasswordChangedEvent, new RoutedEventHandler((sender, e) =>
                ((TextBox)((PasswordBox)sender).TemplatedParent).Text = ((PasswordBox)sender).Password));
            return new ControlTemplate(typeof(PasswordBoxEdit)) { VisualTree = box };
        }
    }
}
