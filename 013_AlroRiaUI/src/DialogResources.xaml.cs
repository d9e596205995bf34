using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// Styles of the dialog windows and popups, and the result a popup dialog closes with.
    /// </summary>
    public partial class DialogResources : ResourceDictionary
    {
        /// <summary>
        /// Shared instance that the style getters read.
        /// </summary>
        internal static readonly DialogResources _instance = new DialogResources();

        public DialogResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set on a popup dialog before it closes: true for OK; unset (null) counts as cancelled.
        /// </summary>
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult", typeof(bool?), typeof(DialogResources));

        public static bool? GetDialogResult(DependencyObject d)
        {
            return (bool?)d.GetValue(DialogResultProperty);
        }

        public static void SetDialogResult(DependencyObject d, bool? value)
        {
            d.SetValue(DialogResultProperty, value);
        }
    }
}
